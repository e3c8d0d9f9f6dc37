/*
 * Pairs a string key with a value of any type. Its text form and its hash code both come from the
 * key alone, so wherever an instance is shown as text, the key is what appears.
 */
using System;

namespace DlaNexo
{
    public class ItemObject
    {
        private string key;
        private object valueOfKey;

        public ItemObject(string key, object valueOfKey)
        {
            this.key = key;
            this.valueOfKey = valueOfKey;
        }

        /// <summary>
        /// The value defaults to an empty string, not null.
        /// </summary>
        public ItemObject()
        {
            key = String.Empty;
            valueOfKey = String.Empty;
        }

        public override string ToString()
        {
            return key;
        }
        /// <summary>
        /// If the key is null, ToString returns null and this call throws. Equals is not
        /// overridden, so two instances with equal keys hash alike but still compare by reference.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        public object ValueOfKey
        {
            get
            {
                return valueOfKey;
            }
            set
            {
                valueOfKey = value;
            }
        }

    }
}
