/*
 * Identifies a text entry by a pair of integers, an ID and a sub-ID, and compares and hashes by
 * both so it can serve as a dictionary key in the text lookup tables. Both values stay settable
 * after construction.
 */
using System;

namespace Fenmelor.Lingua
{
    public class LingKey : IEquatable<LingKey>
    {
        private int _ID;
        private int _SubID;


        public int Id
        {
            get
            {
                return _ID;
            }

            set
            {
                _ID = value;
            }
        }

        public int SubId
        {
            get
            {
                return _SubID;
            }

            set
            {
                _SubID = value;
            }
        }

        public LingKey(Int32 ID, Int32 SubID)
        {
            _ID = ID;
            _SubID = SubID;
        }

        public bool Equals(LingKey key)
        {
            if (key._ID == this._ID && key._SubID == this._SubID)
                return true;
            else
                return false;
        }

        public override bool Equals(object obj)
        {
            return Equals((LingKey)obj);
        }

        /// <summary>
        /// XOR of the two values, so keys equal under Equals always share a hash, as dictionary
        /// lookup requires.
        /// </summary>
        public override int GetHashCode()
        {

            unchecked
            {
                var r = (_ID ^ _SubID);
                return r;
            }
        }

    }
}
