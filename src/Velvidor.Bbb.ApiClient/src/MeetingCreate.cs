/*
 * Builds the parameters for a meeting-creation request and reads its reply. CreateParameter copies
 * its properties into request parameters through base.Add, and adds a presentation preload
 * document only when Files is non-empty. When the base reports success, MeetingCreate copies the
 * meetingID and internalMeetingID elements of the XML response into the Meeting held in Data.
 */
using System;
using System.Threading.Tasks;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class MeetingCreate: BbbData<Meeting, CreateParameter>
	{
		public MeetingCreate() : base()
        {
			// Name identifies this operation. Data starts as an empty Meeting, so LoadData can
			// assign its ids without a null check.
			base.Name = "velvidor.bbb.meetingcreate";
            base.Data = new Meeting();
		}

		public override async Task LoadData()
		{
            // When the base result is not successful, nothing is read and Data keeps its empty
            // Meeting.
            if (base.Success)
            {
                var req = XDoc.Element("response");                

                // Only meetingID is checked for presence. Both ids are then read together:
                // meetingID goes into ExternalId and internalMeetingID goes into MeetingId.
                if (req.Element("meetingID") != null)
                {
                    base.Data.ExternalId = req.Element("meetingID").Value;
                    base.Data.MeetingId = req.Element("internalMeetingID").Value;
                    this.SetSuccess("Meeting created", "success");
                }
                else
                {
                    this.SetWarning("Missing meeting id", "warning");
                }
                await Task.CompletedTask;
            }
		}
    }

    public class CreateParameter: BbbParameter
    {
        public bool? isBreakout { get; set; } = false;

        /// <summary>
        /// Both constructors start Files as an empty list, because LoadParameters reads
        /// Files.Count.
        /// </summary>
        public CreateParameter()
        {
            this.Files = new System.Collections.Generic.List<string>();
        }

        public CreateParameter(System.Collections.Generic.Dictionary<string, string> prms) : base(prms)
        {
            this.Files = new System.Collections.Generic.List<string>();            
        }

        /// <summary>
        /// Each Add call pairs a request parameter name with the property of the same spelling.
        /// Values are passed as typed (string, nullable int or nullable bool), so the base Add
        /// overloads decide how nulls and booleans are rendered.
        /// </summary>
        public override void LoadParameters()
        {
            base.Add("name", name);
            base.Add("meetingID", meetingID);
            base.Add("attendeePW", attendeePW);
            base.Add("moderatorPW", moderatorPW);
            base.Add("welcome", welcome);
            base.Add("maxParticipants", maxParticipants);
            base.Add("logoutURL", logoutURL);
            base.Add("duration", duration);
            base.Add("moderatorOnlyMessage", moderatorOnlyMessage);
            base.Add("record", record);
            base.Add("autoStartRecording", autoStartRecording);
            base.Add("allowStartStopRecording", allowStartStopRecording);
            base.Add("webcamsOnlyForModerator", webcamsOnlyForModerator);
            
            base.Add("logo", logo);
            base.Add("bannerText", bannerText);
            base.Add("bannerColor", bannerColor);
            base.Add("copyright", copyright);

            base.Add("muteOnStart", muteOnStart);
            base.Add("allowModsToUnmuteUsers", allowModsToUnmuteUsers);

            base.Add("lockSettingsDisableCam", lockSettingsDisableCam);
            base.Add("lockSettingsDisableMic", lockSettingsDisableMic);
            base.Add("lockSettingsDisablePrivateChat", lockSettingsDisablePrivateChat);
            base.Add("lockSettingsDisablePublicChat", lockSettingsDisablePublicChat);
            base.Add("lockSettingsDisableNote", lockSettingsDisableNote);
            base.Add("lockSettingsLockedLayout", lockSettingsLockedLayout);
            base.Add("lockSettingsLockOnJoin", lockSettingsLockOnJoin);
            base.Add("lockSettingsLockOnJoinConfigurable", lockSettingsLockOnJoinConfigurable);
            base.Add("guestPolicy", guestPolicy);

            if (this.Files.Count > 0)
            {
                var filesXML = "<?xml version='1.0' encoding='UTF-8'?><modules><module name='presentation'>";

                foreach (var f in Files)
                {
                    filesXML += "<document url='" + f + "'/>";
                }

                filesXML += "</module></modules>";

                base.Add("pre-upload-slides", filesXML);
            }

        }

        /// <summary>
        /// Must stay non-null, because LoadParameters reads Files.Count.
        /// </summary>
        public System.Collections.Generic.List<string> Files { get; set; }
        /// <summary>
        /// The new modifier marks this as hiding an inherited member named name. LoadParameters
        /// reads this property, and code holding the object as its base type would see the
        /// inherited member instead.
        /// </summary>
        public new string name { get; set; }
        public string meetingID { get; set; }
        public string attendeePW { get; set; }
        public string moderatorPW { get; set; }
        public string welcome { get; set; }
        public string dialNumber { get; set; }
        public string voiceBridge { get; set; }
        public int? maxParticipants { get; set; }
        public string logoutURL { get; set; }
        public bool? record { get; set; }
        public int? duration { get; set; }
        public string parentMeetingID { get; set; }
        public string sequence { get; set; }
        public bool? freeJoin { get; set; }
        public string meta { get; set; }
        public string moderatorOnlyMessage { get; set; }
        public bool? autoStartRecording { get; set; }
        public bool? allowStartStopRecording { get; set; }
        public bool? webcamsOnlyForModerator { get; set; }
        public string logo { get; set; }
        public string bannerText { get; set; }
        public string bannerColor { get; set; }
        public string copyright { get; set; }
        public bool? muteOnStart { get; set; }
        public bool? allowModsToUnmuteUsers { get; set; }
        public bool? lockSettingsDisableCam { get; set; }
        public bool? lockSettingsDisableMic { get; set; }
        public bool? lockSettingsDisablePrivateChat { get; set; }
        public bool? lockSettingsDisablePublicChat { get; set; }
        public bool? lockSettingsDisableNote { get; set; }
        public bool? lockSettingsLockedLayout { get; set; }
        public bool? lockSettingsLockOnJoin { get; set; }
        public bool? lockSettingsLockOnJoinConfigurable { get; set; }
        public string guestPolicy { get; set; }

    }

}
