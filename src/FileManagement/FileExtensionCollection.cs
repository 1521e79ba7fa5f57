using System;
using System.Collections;


namespace SendToClipboardWin.FileManagement
{
    // A Custom Serializable Collection
    // This class is a custom collection, which can be serialized 
    // Ideally, we would not need 90% of the code in this class. 
    // It is because the we inherit the IList interface. And then
    // we use an Array list to provide all the functionality.
    // We then implement the interface nicely thanks to the array list
    // Notice that most of the code contains code that ultimatly rely
    // on an ArryList's functions.
    [Serializable()]
    public class FileExtensionCollection : System.Collections.IList
    {
        #region IList Members

        /// <summary>
        /// Every member passes through to the ArrayList below; this class only adds null and type
        /// checks on the way in.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return arrList.IsReadOnly;
            }
        }

        /// <summary>
        /// Holds only FileExtension items, because every add, insert and set path rejects null and
        /// other types.
        /// </summary>
        private ArrayList arrList = new ArrayList();

        #region IList Members

        bool System.Collections.IList.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        // We implement everything as a 1-1 mapping to the Array List 

        public FileExtension this[int index]
        {
            get
            {
                // The cast cannot fail, since only FileExtension values are ever stored.
                return ((FileExtension)(arrList[index]));
            }
            set
            {
                // We can do error checking here by making sure that we have a value that is not null
                if (value != null)
                {
                    arrList[index] = value;
                }
                else
                {
                    throw new System.ArgumentNullException("value", "Collection does not accept null members");
                }
            }
        }

        // IList.Item[]
        object IList.this[int index]
        {
            get
            {
                // The non-generic getter returns the stored FileExtension as object.
                return arrList[index];
            }
            set
            {
                // We can do error checking here by making sure that we have a proper type
                if (value != null)
                {
                    // Any non-null object that is not a FileExtension is refused, so the list
                    // never mixes types.
                    FileExtension objFileExtension = value as FileExtension;
                    if (objFileExtension == null)
                    {
                        throw new ArgumentException("Collection member must be of type FileExtension", "value");
                    }
                    arrList[index] = objFileExtension;
                }
                else
                {
                    throw new ArgumentNullException("value", "Collection does not accept null members");
                }
            }
        }

        // IList.RemoveAt
        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }
        public void RemoveAt(int index)
        {
            arrList.RemoveAt(index);
        }

        // IList.Insert
        void IList.Insert(int index, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "Collection does not accept null members");
            }
            FileExtension objFileExtension = value as FileExtension;
            if (objFileExtension == null)
            {
                throw new ArgumentException("Collection member must be of type FileExtension", "value");
            }
            // The typed Insert checks for null again, so both entry points enforce the same rule.
            Insert(index, objFileExtension);
        }
        public void Insert(int index, FileExtension value)
        {
            // We can do error checking here by making sure that we have a value that is not null
            if (value == null)
            {
                throw new System.ArgumentNullException("value", "Collection does not accept null members");
            }
            arrList.Insert(index, value);
        }

        // IList.Remove
        void IList.Remove(object value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value", "You cannot remove collection member using null reference");
            }
            FileExtension objFileExtension = value as FileExtension;
            if (objFileExtension == null)
            {
                throw new System.ArgumentException("You can remove only an object of type FileExtension", "value");
            }
            Remove(objFileExtension);
        }
        public void Remove(FileExtension value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value", "You cannot remove collection member using null reference");
            }
            // Removal uses reference equality, because FileExtension does not override Equals, so
            // an equal-looking new instance is not removed.
            arrList.Remove(value);
        }


        // IList.Contains
        bool IList.Contains(object value)
        {
            // If value is null we just return false
            if (value == null)
            {
                // A null or foreign-typed value is treated as not present, not as an error, so
                // Contains and IndexOf never throw.
                return false;
            }
            FileExtension objFileExtension = value as FileExtension;
            if (objFileExtension == null)
            {
                return false;
            }
            return Contains(objFileExtension);
        }
        public bool Contains(FileExtension value)
        {
            // If value is null we just return false
            if (value == null)
            {
                return false;
            }
            // Like Remove, this compares references, so a fresh FileExtension with the same
            // Extension text returns false.
            return (arrList.Contains(value));
        }


        // IList.Clear
        void IList.Clear()
        {
            Clear();
        }
        public void Clear()
        {
            arrList.Clear();
        }

        // IList.IndexOf
        int IList.IndexOf(object value)
        {
            if (value == null)
            {
                return -1;
            }
            FileExtension objFileExtension = value as FileExtension;
            if (objFileExtension == null)
            {
                return -1;
            }
            return IndexOf(objFileExtension);
        }
        public int IndexOf(FileExtension value)
        {
            if (value == null)
            {
                return -1;
            }
            // Returns -1 when the item is absent, as ArrayList does.
            return arrList.IndexOf(value);
        }

        // IList.Add
        int IList.Add(object value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value", "You cannot add an object with null reference to the collection");
            }
            FileExtension objFileExtension = value as FileExtension;
            if (objFileExtension == null)
            {
                throw new System.ArgumentException("You can add only objects of type FileExtension", "value");
            }
            return Add(objFileExtension);
        }
        public int Add(FileExtension value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value", "You cannot add an object with null reference to the collection");
            }
            return arrList.Add(value);
        }

        // IList.IsFixedSize
        bool IList.IsFixedSize
        {
            get { return IsFixedSize; }
        }
        /// <summary>
        /// Gets a value indicating whether the collection has a fixed size.
        /// </summary>
        /// <value>
        /// <c>true</c> if the collection has a fixed size; otherwise, <c>false</c>.
        /// </value>
        public bool IsFixedSize
        {
            get
            {
                return arrList.IsFixedSize;
            }
        }

        // ICollection.IsSynchronized
        /// <summary>
        /// Gets a value indicating whether this instance is synchronized.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is synchronized; otherwise, <c>false</c>.
        /// </value>
        public bool IsSynchronized
        {
            get
            {
                return arrList.IsSynchronized;
            }
        }

        // ICollection.Count
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return arrList.Count;
            }
        }

        // ICollection.CopyTo
        /// <summary>
        /// Copies to.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            arrList.CopyTo(array, index);
        }

        // ICollection.SyncRoot
        /// <summary>
        /// Gets an object that can be used to synchronize access to the collection.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                // Returns the collection itself rather than the inner list's root, so callers lock
                // on this object.
                return this;
            }
        }

        #endregion


        #region IEnumerable Members

        // IEnumerable.GetEnumerator
        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator" /> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            // The enumerator belongs to the inner list, so changing the collection during a
            // foreach makes the next step throw.
            return arrList.GetEnumerator();
        }

        #endregion


        /// <summary>
        /// Determines whether the collection contains the specified extension.
        /// </summary>
        /// <param name="extension">The file extension.</param>
        /// <returns>
        /// 	<c>true</c> if the extension is in the collection; otherwise, <c>false</c>.
        /// </returns>
        public bool ExtenstionExists(string extension)
        {
            bool blnRes = false;
            foreach (FileExtension objFileExtension in this)
            {
                // The comparison is exact and case-sensitive, so stored values must be upper-case
                // with no dot to match what Program passes.
                if (objFileExtension.Extension == extension)
                {
                    blnRes = true;
                    break;
                }
            }
            return blnRes;
        }

        #endregion
    }
}
