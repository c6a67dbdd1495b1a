/*
 * Places one control in a parking info grid with row, column, spans (default 1), control type and
 * an optional settings bag. CopyFrom deep-copies the bag through a JSON round trip. Clone copies
 * the control and then sets its type. GetValue and HasValue read the bag.
 */
using ObdeNix.ALPR.UserControls.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class ParkingInfoContentControlModel
    {
        public int Row { get; set; }
        public int Col { get; set; }
        public int RowSpan { get; set; } = 1;
        public int ColSpan { get; set; } = 1;
        public PARKING_INFO_CONTROL_TYPE_ENUM Type { get; set; }
        public Dictionary<string, object> Value { get; set; } = null;
        public void CopyFrom(ParkingInfoContentControlModel src)
        {
            Row = src.Row;
            Col = src.Col;
            RowSpan = src.RowSpan;
            ColSpan = src.ColSpan;
            Type = src.Type;
            // The JSON round trip gives the copy its own dictionary and values, but values come
            // back as Json.NET types: an int may return as long and a nested object as JObject,
            // and GetValue then converts them.
            Value = src.Value == null ? null : JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(src.Value));
        }
        /// <summary>
        /// The clone takes the type passed as an argument, not this control's type; called without
        /// an argument, it becomes NONE.
        /// </summary>
        public ParkingInfoContentControlModel Clone(PARKING_INFO_CONTROL_TYPE_ENUM type = PARKING_INFO_CONTROL_TYPE_ENUM.NONE)
        {
            ParkingInfoContentControlModel c = new ParkingInfoContentControlModel();
            c.CopyFrom(this);
            c.Type = type;
            return c;
        }
        /// <summary>
        /// Returns defaultValue for a null bag, a missing or null key, or a failed conversion; a
        /// long 3 from the JSON copy read as int gives 3 through Convert.ChangeType.
        /// </summary>
        public T GetValue<T>(string key, T defaultValue = default(T))
        {
            if (Value == null)
                return defaultValue;
            if (Value.ContainsKey(key) && Value[key] != null)
            {
                object value = Value[key];
                if (value is T)
                {
                    return (T)value;
                }
                try
                {
                    return (T)Convert.ChangeType(value, typeof(T));
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
            else
                return defaultValue;
        }
        /// <summary>
        /// True only when the bag exists and holds a non-null value for the key.
        /// </summary>
        public bool HasValue(string key)
        {
            if (Value == null)
                return false;
            if (!Value.ContainsKey(key) || Value[key] == null)
                return false;
            return true;
        }
    }
}
