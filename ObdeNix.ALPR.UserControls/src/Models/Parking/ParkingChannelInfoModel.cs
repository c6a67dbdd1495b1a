/*
 * One parking channel: a numeric Id, the owning lane, a type byte and a key/value bag of settings
 * such as CAMERA, ROW, COL and HEI. GetValue and SetValue read and write the bag, while CopyFrom,
 * Clone and IsEquals support editing. Separate comparison methods report camera, grid position,
 * type and height changes so callers can react to each on its own. GetHeight supplies the row
 * heights that ParkingSettingModel gathers when merging lanes.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class ParkingChannelInfoModel
    {
        public string LaneId { get; set; }
        public ushort Id { get; set; }
        public byte Type { get; set; }
        public Dictionary<string, object> Value { get; set; }
        /// <summary>
        /// cung lane nhung be gioc khac
        /// </summary>
        public bool DrawLeftLine { get; set; }

        public ParkingChannelInfoModel() { }
        /// <summary>
        /// Uses the same lookup as ParkingActionModel.GetValue: a null bag, a missing or null key,
        /// or a failed Convert.ChangeType gives defaultValue, which defaults to default(T).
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
        /// Adds the key or overwrites it; Value must already hold a dictionary.
        /// </summary>
        public void SetValue(string key, object value)
        {
            if (Value.ContainsKey(key))
                Value[key] = value;
            else
                Value.Add(key, value);
        }
        /// <summary>
        /// Copies everything except Id, so copying into an existing entry keeps that entry's id,
        /// and Clone sets Id afterwards. The bag becomes a new dictionary holding the same values,
        /// and info.Value must not be null.
        /// </summary>
        public void CopyFrom(ParkingChannelInfoModel info)
        {
            LaneId = info.LaneId;
            Type = info.Type;
            Value = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> kv in info.Value)
            {
                Value.Add(kv.Key, kv.Value);
            }
            DrawLeftLine = info.DrawLeftLine;
        }

        public ParkingChannelInfoModel Clone()
        {
            ParkingChannelInfoModel p = new ParkingChannelInfoModel();
            p.CopyFrom(this);
            p.Id = Id;
            return p;
        }
        public bool IsChangeType(ParkingChannelInfoModel info)
        {
            return Type != info.Type;
        }

        /// <summary>
        /// A camera change is a CAMERA key present on only one side, or CAMERA values whose
        /// ToString text differs; null on both sides counts as unchanged.
        /// </summary>
        public bool IsChangeCamera(ParkingChannelInfoModel info)
        {
            if (Value.ContainsKey("CAMERA") && !info.Value.ContainsKey("CAMERA"))
                return true;
            if (!Value.ContainsKey("CAMERA") && info.Value.ContainsKey("CAMERA"))
                return true;
            if (!Value.ContainsKey("CAMERA"))
                return false;
            if (Value["CAMERA"]?.ToString() != info.Value["CAMERA"]?.ToString())
                return true;
            return false;
        }
        /// <summary>
        /// ROW and COL are each checked the same way: a key present on only one side, or values
        /// with differing ToString text, counts as a change.
        /// </summary>
        public bool IsChangeInfoGrid(ParkingChannelInfoModel info)
        {
            if (Value.ContainsKey("ROW") && !info.Value.ContainsKey("ROW"))
                return true;
            if (!Value.ContainsKey("ROW") && info.Value.ContainsKey("ROW"))
                return true;
            if (Value.ContainsKey("ROW") && Value["ROW"]?.ToString() != info.Value["ROW"]?.ToString())
                return true;
            if (Value.ContainsKey("COL") && !info.Value.ContainsKey("COL"))
                return true;
            if (!Value.ContainsKey("COL") && info.Value.ContainsKey("COL"))
                return true;
            if (Value.ContainsKey("COL") && Value["COL"]?.ToString() != info.Value["COL"]?.ToString())
                return true;
            return false;
        }

        /// <summary>
        /// Only gate-arm channels whose type is unchanged can report a height change. A missing or
        /// null HEI reads as empty text, so a missing HEI on one side and 3 on the other is a
        /// change.
        /// </summary>
        public bool IsChangeHeight(ParkingChannelInfoModel info)
        {
            if (Type != (byte)PARKING_CHANNEL_TYPE_ENUM.GATE_ARM)
                return false;
            if (info.Type != Type)
                return false;
            string sz1 = Value.ContainsKey("HEI") && Value["HEI"] != null ?  Value["HEI"].ToString() : "";
            string sz2 = info.Value.ContainsKey("HEI") && info.Value["HEI"] != null ?  info.Value["HEI"].ToString() : "";
            return sz1 != sz2;
        }
        /// <summary>
        /// A non-gate-arm type, or a missing, null or non-integer HEI, gives 0; HEI stored as the
        /// number 120 or as the text 120 gives 120.
        /// </summary>
        public int GetHeight()
        {
            if (Type != (byte)PARKING_CHANNEL_TYPE_ENUM.GATE_ARM)
                return 0;
            string sz = Value.ContainsKey("HEI") && Value["HEI"] != null ? Value["HEI"].ToString() : "";
            if (sz.Length == 0)
                return 0;
            int h;
            if(int.TryParse(sz, out h))
            {
                return h;
            }
            return 0;
        }
        /// <summary>
        /// Equal when the bags serialize to the same JSON and Type and LaneId match; Id and
        /// DrawLeftLine are not compared, and two null bags count as equal.
        /// </summary>
        public bool IsEquals(ParkingChannelInfoModel info)
        {
            if (Value == null && info.Value != null)
                return false;
            if (Value != null && info.Value == null)
                return false;
            if (JsonConvert.SerializeObject(Value) != JsonConvert.SerializeObject(info.Value))
                return false;
            return Type == info.Type && LaneId == info.LaneId;
        }
    }
}
