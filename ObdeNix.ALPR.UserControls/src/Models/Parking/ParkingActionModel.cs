/*
 * A configurable parking action with an id, name, type, enable flag and a loose key/value bag.
 * GetValue reads typed settings from the bag. CopyFrom copies into a new dictionary that refers to
 * the same values. IsChanged compares the fixed fields first and then the serialized text of the
 * bag.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class ParkingActionModel : IBaseSettingModel
    {
        public Guid Id { get; set; } = Guid.Empty; 
        public string Name { get; set; } = "";
        public PARKING_ACTION_TYPE_ENUM Type { get; set; }
        public bool IsEnable { get; set; } = true;
        public Dictionary<string, object> Values { get; set; } = new Dictionary<string, object>();
        /// <summary>
        /// Returns defaultValue when the bag is null, the key is absent or null, or conversion
        /// fails. A value already of type T is returned as is; otherwise Convert.ChangeType is
        /// tried. A stored long 5 read as int gives 5, while the string abc read as int gives
        /// defaultValue.
        /// </summary>
        public T GetValue<T>(string key, T defaultValue)
        {
            if (Values == null)
                return defaultValue;
            if (Values.ContainsKey(key) && Values[key] != null)
            {
                object value = Values[key];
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

        public void CopyFrom(object obj)
        {
            ParkingActionModel action = obj as ParkingActionModel;
            Id = action.Id;
            Name = action.Name;
            Type = action.Type;
            IsEnable = action.IsEnable;
            // A new dictionary keeps later key edits on this copy from reaching the source, but
            // both dictionaries refer to the same value objects.
            Values = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> keyValuePair in action.Values)
            {
                Values.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public bool IsChanged(object obj)
        {
            ParkingActionModel a = obj as ParkingActionModel;
            if (Name != a.Name ||
                Type != a.Type ||
                IsEnable != a.IsEnable)
                return true;
            // The bags are compared by the text of JsonConvert2.SerializeObject2; Id takes no part
            // in the comparison.
            return JsonConvert2.SerializeObject2(Values) != JsonConvert2.SerializeObject2(a.Values);
        }
    }
}
