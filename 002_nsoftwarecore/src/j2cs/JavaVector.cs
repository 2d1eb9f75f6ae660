using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.core.j2cs
{
    /// <summary>
    ///<para> Java-like Vector class definition.</para>
    ///<para>This class is used to simulate a Java Vector.</para>
    /// </summary>
    internal class JavaVector : ArrayList
    {
        #pragma warning disable 1591

        /// <summary>Constructor.</summary>
        public JavaVector() {}

        /// <summary>Alternative Constructor.</summary>
        /// <param name="items">ICollection object.</param>
        public JavaVector(ICollection items) : base(items) {}

        /// <summary>Alternative Constructor.</summary>
        /// <param name="capacity">Capacity.</param>
        public JavaVector(int capacity) : base(capacity) {}

        #pragma warning restore 1591

        /// <summary>Returns the size of a vector.</summary>
        /// <returns>Number of elements in vector.</returns>
        internal int Size()
        {
            return Count;
        }

        #pragma warning disable 1591

        /// <summary>Sets the size of the vector, truncating it or padding it with nulls.</summary>
        /// <param name="size">Desired number of elements.</param>	
        internal void SetSize(int size)
        {
            if (size < Count)
            {
                RemoveRange(size, Count - size);
            }
            while (size > Count)
            {
                Add(null);
            }
        }

        internal virtual void InsertElementAt(object item, int index)
        {
            Insert(index, item);
        }

        internal virtual void AddElement(object item)
        {
            Add(item);
        }

        internal virtual void AddAll(ICollection items)
        {
            AddRange(items);
        }

        internal virtual void InsertAt(int index, object item)
        {
            InsertElementAt(item, index);
        }

        internal virtual void SetElementAt(object item, int index)
        {
            this[index] = item;
        }

        /// <summary>Returns last element in vector.</summary>
        /// <returns>Last element in vector.</returns>
        internal object LastElement()
        {
            if (Count == 0)
            {
                throw new Exception();
            }
            return this[Count - 1];
        }

        /// <summary>Determines if vector is empty.</summary>
        /// <returns>TRUE - if empty, FALSE - otherwise.</returns>
        internal bool IsEmpty()
        {
            return (Count == 0) ? true : false;
        }

        /// <summary>Returns the element at the given index.</summary>
        /// <param name="index">Index to examine.</param>
        /// <returns>Object at given index.</returns>	
        internal object ElementAt(int index)
        {
            return this[index];
        }

        /// <summary>Returns the element at the given index.</summary>
        /// <param name="index">Index to examine.</param>
        /// <returns>Object at given index.</returns>	
        internal object Get(int index)
        {
            return this[index];
        }

        /// <summary>Removes the given object from the vector if it is present.</summary>
        /// <param name="item">Object to remove.</param>
        /// <returns>TRUE - exists, FALSE - not present.</returns>	
        internal virtual bool RemoveElement(object item)
        {
            bool found = (IndexOf(item) == -1 ? false : true);
            if (found)
            {
                RemoveAt(IndexOf(item));
            }
            return found;
        }

        internal virtual void RemoveElementAt(int index)
        {
            RemoveAt(index);
        }

        /// <summary>Returns a string representation of this vector.</summary>
        /// <returns>String object.</returns>
        public override String ToString()
        {

            string text = "[";
            for (int i = 0; i < Count; i++)
            {
                if (i > 0)
                {
                    text += ", ";
                }
                text += this[i] == null ? "null" : this[i].ToString();
            }
            return text + "]";
        }

        #pragma warning restore 1591
        #pragma warning disable 1591

        public override object Clone()
        {
            return new JavaVector(this);
        }

        #pragma warning restore 1591

    }
}
