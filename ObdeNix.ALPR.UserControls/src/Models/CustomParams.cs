using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.Base;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.Models
{
    /// <summary>
    /// class to store custom parameters
    /// </summary>
    public class CustomParams
    {
        /// <summary>
        /// indicate wheater this parameter is enable or not
        /// </summary>
        public bool IsActive { get; set; } = true;
        /// <summary>
        /// key name
        /// </summary>
        public string Name { get; set; } = "";
        /// <summary>
        /// value
        /// </summary>
        public string Value { get; set; } = "";
        /// <summary>
        /// default constructor
        /// </summary>
        public CustomParams() { }
        /// <summary>
        /// constructor with the source
        /// </summary>
        /// <param name="src"></param>
        public CustomParams(CustomParams src)
        {
            // Every field comes from src, so a null src throws a NullReferenceException here.
            CopyFrom(src);
        }
        /// <summary>
        /// constructor with the arguments
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="isActive"></param>
        public CustomParams(string name, string value, bool isActive)
        {
            Name = name;
            Value = value;
            IsActive = isActive;
        }
        /// <summary>
        /// copy from the src
        /// </summary>
        /// <param name="src"></param>
        public void CopyFrom(CustomParams src)
        {
            // Strings are immutable, so copying the references makes the copy independent of src
            // for these three fields.
            Name = src.Name;
            Value = src.Value;
            IsActive = src.IsActive;
        }
        /// <summary>
        /// clone this model
        /// </summary>
        /// <returns></returns>
        public CustomParams Clone()
        {
            // Clone goes through CopyFrom so a field added there is picked up by both copy paths.
            CustomParams c = new CustomParams();
            c.CopyFrom(this);
            return c;
        }
        /// <summary>
        /// check if changed with the src parameter
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool IsChanged(CustomParams src)
        {
            // Name and Value compare by ordinal string value, so a change of letter case counts as
            // a change.
            return Name != src.Name || Value != src.Value || IsActive != src.IsActive ;
        }
    }
}
