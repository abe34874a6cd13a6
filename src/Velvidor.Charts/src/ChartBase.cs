using System.Collections.Generic;

namespace Velvidor.Charts
{
    /// <summary>
    /// Base class for charts
    /// </summary>
    /// <typeparam name="T">Model to use in the chart</typeparam>
    public abstract class ChartBase<T>
    {
        /// <summary>
        /// Chart view
        /// </summary>
        public abstract string View { get; }

        /// <summary>
        /// Chart render placeholder id
        /// </summary>
        public string PlaceHolder { get; set; }

        /// <summary>
        /// Chart item models
        /// </summary>
        public List<T> Items { get; set; }

        /// <summary>
        /// Chart width
        /// </summary>
        public int Width { get; set; } = 400;

        /// <summary>
        /// Chart height
        /// </summary>
        public int Height { get; set; } = 140;
    }
}
