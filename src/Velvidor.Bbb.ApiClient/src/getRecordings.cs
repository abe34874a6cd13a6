/*
 * Nested result shapes for a recordings listing: each Record holds a metadata block and its
 * playback formats, and each format can hold preview images. The numeric and flag properties are
 * non-nullable. When read with TXDeserializer, a missing or self-closing element leaves them at 0
 * or false, while an element with empty text fails conversion.
 */
using System.Collections.Generic;
using System.Net.Http;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
	public class getRecordings: Result
	{
		public List<Record> recordings { get; set; }
	}

    public class RecordFormat
	{
		public string type { get; set; }
		public string url { get; set; }
		public int processingTime { get; set; }
		public int length { get; set; }
		public int size { get; set; }
		public RecordPreview preview { get; set; }
	}

	public class RecordImage
	{
		public string alt { get; set; }
		/// <summary>
		/// Image dimensions are kept as text, unlike the integer sizes in RecordFormat.
		/// </summary>
		public string height { get; set; }
		public string width { get; set; }
		public string url { get; set; }
	}

	public class RecordMetadata
	{
		public bool isBreakout { get; set; }
		public string meetingId { get; set; }
		public string meetingName { get; set; }
		public string companyId { get; set; }
		public string companyName { get; set; }
		public string unitId { get; set; }
		public string unitName { get; set; }
		public string courseId { get; set; }
		public string courseName { get; set; }
	}

	public class RecordPreview
	{
		public List<RecordImage> images { get; set; }
	}

    public class Record
	{
		public string recordID { get; set; }
		public string meetingID { get; set; }
		public string internalMeetingID { get; set; }
		public string name { get; set; }
		public bool isBreakout { get; set; }
		public bool published { get; set; }
		public string state { get; set; }
		/// <summary>
		/// Start and end times are whole numbers held in long; no unit is applied to them here.
		/// </summary>
		public long startTime { get; set; }
		public long endTime { get; set; }
		public int participants { get; set; }
		public RecordMetadata metadata { get; set; }
		public int rawSize { get; set; }
		public int size { get; set; }
		public List<RecordFormat> playback { get; set; }
	}
}
