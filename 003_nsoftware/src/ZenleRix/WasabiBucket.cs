/*
 * Wraps ics200ox records in a public class and exposes typed lists of them. WasabiBucket holds one
 * ics200ox and passes each property read to it, turning ics200ee into ZenleRixException.
 * WasabiBucketList stores the ics200ox records themselves in an inner IList. It unwraps each value
 * on the way in and builds a fresh WasabiBucket around each element on the way out.
 * WasabiBucketEnumerator does the same at each step, through an ics200d2 delegate bound to
 * WasabiBucketList.Wrap. A read-only flag, fixed at construction, makes every mutating list call
 * throw NotSupportedException.
 */
using nsoftware.core;
using nsoftware.core.j2cs;
using System;
using System.ComponentModel;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Public view of one bucket listing entry. All four properties are read-only, so values can
	/// only come from the constructor or the wrapped ics200ox. Errors from ics200ee are rethrown as
	/// ZenleRixException.
	/// </summary>
	public class WasabiBucket : ICloneable, IDisposable, ISelfDescriptor
    {

        /// <summary>
        /// The record that every property, Clone and both descriptor methods go through; Dispose
        /// sets it to null.
        /// </summary>
        private ics200ox obj;

        public WasabiBucket() : base()
        {
            obj = new ics200ox();
        }
        
        public WasabiBucket(string name, string creationDate, string ownerId, string ownerDisplayName) : base()
        {
            obj = new ics200ox(name, creationDate, ownerId, ownerDisplayName);
        }
        
        /// <summary>
        /// Keeps the given record by reference rather than building a new one, so a list entry and
        /// the wrapper made for it share state.
        /// </summary>
        internal WasabiBucket(ics200ox obj)
        {
            this.obj = obj;
        }

        /// <summary>
        /// Returns the very instance held in obj; the list stores and searches by this inner
        /// record, not by the wrapper.
        /// </summary>
        internal ics200ox Unwrap()
        {
            return obj;
        }

        /// <summary>
        /// DefaultValue only tells designers and serializers which value counts as the default; it
        /// assigns nothing, and the value still comes from obj.
        /// </summary>
        [DefaultValue("")]
        public string CreationDate
        {
            get
            {
                try
                {
                    return obj.b();
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string Name
        {
            get
            {
                try
                {
                    return obj.a();
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string OwnerDisplayName
        {
            get
            {
                try
                {
                    return obj.d();
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string OwnerId
        {
            get
            {
                try
                {
                    return obj.c();
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        /// <summary>
        /// Disposes obj only when its runtime type implements IDisposable, then drops it; with obj
        /// null, a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (obj != null && obj is IDisposable)
                ((IDisposable)obj).Dispose();
            obj = null;
        }

        /// <summary>
        /// Builds a new wrapper around whatever obj.Clone() returns, so the clone is a different
        /// WasabiBucket; after Dispose obj is null and this throws NullReferenceException.
        /// </summary>
        public object Clone()
        {
            return new WasabiBucket((ics200ox)obj.Clone());
        }

        /// <summary>
        /// EditorBrowsable(Never) hides this from IntelliSense listings. When obj is null after
        /// Dispose, the is test fails and an empty array is returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String[] GetDescriptiveProps()
        {
            if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
            return new String[0];
        }

        /// <summary>
        /// True only if obj implements ISelfDescriptor and itself answers true; a null obj gives
        /// false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetShouldSerialize()
        {
            return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
        }

    }

    public sealed class WasabiBucketList : System.Collections.Generic.IList<WasabiBucket>, System.Collections.IList, ICloneable
    {
        /// <summary>
        /// Holds raw ics200ox entries or nulls, never WasabiBucket wrappers; every public member
        /// converts at this boundary.
        /// </summary>
        private System.Collections.IList m_List;
        /// <summary>
        /// Checked before m_List is touched in each mutator; reads, searches and enumeration stay
        /// allowed on a read-only list.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// Keeps the caller's list rather than a copy, so changes through either reference show in
        /// both.
        /// </summary>
        internal WasabiBucketList(System.Collections.IList list, bool readOnly)
        {
            m_List = list;
            this.readOnly = readOnly;
        }

        public void Add(WasabiBucket value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Add(UnwrapHelper(value));
        }

        /// <summary>
        /// Searches by the unwrapped record, so a wrapper matches when its inner object matches
        /// under m_List's own equality, whichever wrapper holds it.
        /// </summary>
        public bool Contains(WasabiBucket value)
        {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(WasabiBucket value)
        {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, WasabiBucket value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// IList.Remove returns nothing, so Contains is asked first to supply the bool result; a
        /// value not in the list gives false.
        /// </summary>
        public bool Remove(WasabiBucket value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            bool found = m_List.Contains(UnwrapHelper(value));
            m_List.Remove(UnwrapHelper(value));
            return found;
        }

        /// <summary>
        /// Uses the wrapping enumerator; the second WrapHelper is harmless because Wrap returns a
        /// WasabiBucket unchanged. Copying ends when either the list or the array runs out: with 5
        /// items, a 4-slot array and index 2, items 0 and 1 go to slots 2 and 3 and the rest are
        /// not copied.
        /// </summary>
        public void CopyTo(WasabiBucket[] array, int index)
        {
            System.Collections.IEnumerator enumerator = GetEnumerator();
            while(enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(WrapHelper(enumerator.Current), index++);
            }
        }

        public System.Collections.Generic.IEnumerator<WasabiBucket> GetEnumerator()
        {
            return new WasabiBucketEnumerator(m_List.GetEnumerator(), new ics200d2(WasabiBucketList.Wrap));
        }

        /// <summary>
        /// Object overload: a raw ics200ox is also accepted, since Unwrap passes it through; any
        /// other type fails the cast in Unwrap.
        /// </summary>
        public int Add(object value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            return m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(object value)
        {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(object value)
        {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, object value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// Each read builds a new wrapper, so two reads of one index give different WasabiBucket
        /// objects over the same record.
        /// </summary>
        object System.Collections.IList.this[int index]
        {
            get { return WrapHelper(m_List[index]); }
            set
            {
                if(readOnly)
                {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }

                m_List[index] = UnwrapHelper(value);
            }
        }

        public void Remove(object value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Remove(UnwrapHelper(value));
        }

        /// <summary>
        /// Unlike the typed overload, reads m_List directly and wraps each element once; it has the
        /// same stop rule at the end of the array.
        /// </summary>
        public void CopyTo(System.Array array, int index)
        {
            System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
            while(enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(WrapHelper(enumerator.Current), index++);
            }
        }

        /// <summary>
        /// An existing WasabiBucket comes back as is, so wrapping twice is harmless; any other
        /// non-ics200ox value throws InvalidCastException.
        /// </summary>
        static object Wrap(object o)
        {
            if (o is WasabiBucket)
            {
                return o;
            }

            return new WasabiBucket((ics200ox)o);
        }

        /// <summary>
        /// Mirror of Wrap: raw records pass through and wrappers give up their inner object.
        /// </summary>
        static object Unwrap(object o)
        {
            if (o is ics200ox)
            {
                return o;
            }

            return ((WasabiBucket)o).Unwrap();
        }

        /// <summary>
        /// Null passes through here and in UnwrapHelper, so null entries are stored and read back
        /// as null instead of reaching the casts.
        /// </summary>
        private object WrapHelper(object o)
        {
            if(o != null)
            {
                return WasabiBucketList.Wrap(o);
            }
            return null;
        }

        private object UnwrapHelper(object o)
        {
            if(o != null)
            {
                return WasabiBucketList.Unwrap(o);
            }
            return null;
        }

        public int Count
        {
            get { return m_List.Count; }
        }

        public bool IsSynchronized
        {
            get { return m_List.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return m_List.SyncRoot; }
        }

        /// <summary>
        /// Each entry is cloned and then sent through Add, so the read-only check applies: a
        /// read-only list throws on the first item, and an empty coll adds nothing and does not
        /// throw.
        /// </summary>
        public void AddRange(WasabiBucketList coll)
        {
            foreach (WasabiBucket obj in coll)
            {
                Add((WasabiBucket)obj.Clone());
            }
        }

        public void Clear()
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Clear();
        }

        public bool IsFixedSize
        {
            get { return m_List.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        public void RemoveAt(int index)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.RemoveAt(index);
        }

        public WasabiBucket this[int index]
        {
            get { return (WasabiBucket)WrapHelper(m_List[index]); }
            set
            {
                if(readOnly)
                {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }

                m_List[index] = UnwrapHelper(value);
            }
        }

        /// <summary>
        /// The non-generic path returns ics200d3 with the same Wrap delegate, not a
        /// WasabiBucketEnumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(WasabiBucketList.Wrap));
        }

        /// <summary>
        /// Each index is read as a wrapper, cloned, then unwrapped back to a record in a new
        /// ics200c; the copy keeps this list's read-only flag, and an empty list gives an empty
        /// copy.
        /// </summary>
        public object Clone()
        {
            ics200c newListTmp = new ics200c();
            for(int i = 0; i < this.Count; i++)
            { 
                newListTmp.Add(UnwrapHelper(this[i].Clone()));
            } 
            return new WasabiBucketList(newListTmp, readOnly);
        }
    }

    public class WasabiBucketEnumerator : System.Collections.Generic.IEnumerator<WasabiBucket>
    {
        private System.Collections.IEnumerator m_Enumerator;
        /// <summary>
        /// Delegate that turns each raw element into a wrapper; the list passes in its static Wrap.
        /// </summary>
        private ics200d2 Wrap;

        internal WasabiBucketEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap)
        {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        protected object WrapHelper(object o)
        {
            if(o != null)
            {
                return Wrap(o);
            }
            return null;
        }

        /// <summary>
        /// A new wrapper is built on each read of Current, so repeated reads at one position give
        /// distinct objects over one record.
        /// </summary>
        public WasabiBucket Current
        {
            get { return (WasabiBucket)WrapHelper(m_Enumerator.Current); }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return WrapHelper(m_Enumerator.Current); }
        }

        public bool MoveNext()
        {
            return m_Enumerator.MoveNext();
        }

        public void Reset()
        {
            m_Enumerator.Reset();
        }

        /// <summary>
        /// Only drops the reference to the inner enumerator; nothing is disposed.
        /// </summary>
        public void Dispose()
        {
            m_Enumerator = null;
        }
    }
}
