/*
 * Wraps object-level compliance records (ics200o0) for public use, with a typed list and
 * enumerator over them. WasabiObjectCompliance passes RetentionTime, ConditionalHold and LegalHold
 * reads and writes, and Hash reads, to the held record, turning ics200ee into ZenleRixException.
 * WasabiObjectComplianceList keeps raw ics200o0 entries in an inner IList. Values are unwrapped
 * before Add, Insert, Remove, Contains, IndexOf and indexer writes. They are rewrapped in a fresh
 * WasabiObjectCompliance on every indexer read, copy or enumeration step. Its read-only flag,
 * fixed at construction, makes every mutator throw NotSupportedException.
 */
using nsoftware.core;
using nsoftware.core.j2cs;
using System;
using System.ComponentModel;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Public view of one object's compliance settings. Hash has no setter. Errors from ics200ee
	/// are rethrown as ZenleRixException.
	/// </summary>
	public class WasabiObjectCompliance : ICloneable, IDisposable, ISelfDescriptor
    {

        /// <summary>
        /// Record that every accessor reads or writes; after Dispose it is null, and property
        /// access and Clone then fail with NullReferenceException rather than ZenleRixException.
        /// </summary>
        private ics200o0 obj;

        public WasabiObjectCompliance() : base()
        {
            obj = new ics200o0();
        }
        
        /// <summary>
        /// Parameter order is retention time, conditional hold, legal hold; Hash is not among them.
        /// </summary>
        public WasabiObjectCompliance(string retentionTime, string conditionalHold, string legalHold) : base()
        {
            obj = new ics200o0(retentionTime, conditionalHold, legalHold);
        }
        
        /// <summary>
        /// Used by the list's Wrap; it holds the record by reference, so setters on this wrapper
        /// reach the stored entry.
        /// </summary>
        internal WasabiObjectCompliance(ics200o0 obj)
        {
            this.obj = obj;
        }

        internal ics200o0 Unwrap()
        {
            return obj;
        }

        /// <summary>
        /// Both accessors translate ics200ee, so a value obj rejects surfaces as ZenleRixException
        /// at the assignment.
        /// </summary>
        [DefaultValue("")]
        public string ConditionalHold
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

            set
            {
                try
                {
                    obj.b(value);
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string Hash
        {
            get
            {
                try
                {
                    return obj.e();
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string LegalHold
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

            set
            {
                try
                {
                    obj.c(value);
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string RetentionTime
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

            set
            {
                try
                {
                    obj.a(value);
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        /// <summary>
        /// Disposes obj only when it implements IDisposable; the null check makes a repeat call do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (obj != null && obj is IDisposable)
                ((IDisposable)obj).Dispose();
            obj = null;
        }

        /// <summary>
        /// Returns a new wrapper around obj.Clone()'s result, so the clone can be added to a list
        /// without being the same wrapper.
        /// </summary>
        public object Clone()
        {
            return new WasabiObjectCompliance((ics200o0)obj.Clone());
        }

        /// <summary>
        /// Returns an empty array rather than null when obj is not an ISelfDescriptor, which
        /// includes a null obj.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String[] GetDescriptiveProps()
        {
            if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
            return new String[0];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetShouldSerialize()
        {
            return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
        }

    }

    public sealed class WasabiObjectComplianceList : System.Collections.Generic.IList<WasabiObjectCompliance>, System.Collections.IList, ICloneable
    {
        /// <summary>
        /// Raw ics200o0 records or nulls; conversion to and from wrappers happens in the Wrap and
        /// Unwrap helpers.
        /// </summary>
        private System.Collections.IList m_List;
        /// <summary>
        /// When true, every mutating member throws before m_List is touched.
        /// </summary>
        private bool readOnly = false;

        internal WasabiObjectComplianceList(System.Collections.IList list, bool readOnly)
        {
            m_List = list;
            this.readOnly = readOnly;
        }

        public void Add(WasabiObjectCompliance value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(WasabiObjectCompliance value)
        {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(WasabiObjectCompliance value)
        {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, WasabiObjectCompliance value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// The presence check comes first because IList.Remove is void; that check supplies the
        /// returned bool.
        /// </summary>
        public bool Remove(WasabiObjectCompliance value)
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
        /// The &amp;&amp; tests MoveNext first, then the index: if index already equals
        /// array.Length, nothing is copied and no exception is thrown.
        /// </summary>
        public void CopyTo(WasabiObjectCompliance[] array, int index)
        {
            System.Collections.IEnumerator enumerator = GetEnumerator();
            while(enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(WrapHelper(enumerator.Current), index++);
            }
        }

        public System.Collections.Generic.IEnumerator<WasabiObjectCompliance> GetEnumerator()
        {
            return new WasabiObjectComplianceEnumerator(m_List.GetEnumerator(), new ics200d2(WasabiObjectComplianceList.Wrap));
        }

        /// <summary>
        /// Accepts either a wrapper or a raw ics200o0 and returns m_List's index for the stored
        /// record.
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
        /// Reads wrap freshly each time; writes are refused on a read-only list, otherwise the
        /// unwrapped record is stored.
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
        /// Wraps each raw element once while copying and stops when the array is full.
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
        /// An existing wrapper passes through unchanged; any other non-null value must be an
        /// ics200o0 or the cast throws.
        /// </summary>
        static object Wrap(object o)
        {
            if (o is WasabiObjectCompliance)
            {
                return o;
            }

            return new WasabiObjectCompliance((ics200o0)o);
        }

        /// <summary>
        /// Returns the inner record of a wrapper, or a raw record unchanged.
        /// </summary>
        static object Unwrap(object o)
        {
            if (o is ics200o0)
            {
                return o;
            }

            return ((WasabiObjectCompliance)o).Unwrap();
        }

        private object WrapHelper(object o)
        {
            if(o != null)
            {
                return WasabiObjectComplianceList.Wrap(o);
            }
            return null;
        }

        /// <summary>
        /// Maps null to null, so a null value can be stored, searched or removed without reaching
        /// the cast.
        /// </summary>
        private object UnwrapHelper(object o)
        {
            if(o != null)
            {
                return WasabiObjectComplianceList.Unwrap(o);
            }
            return null;
        }

        /// <summary>
        /// Count, IsSynchronized, SyncRoot and IsFixedSize come straight from m_List; only
        /// IsReadOnly uses the local flag.
        /// </summary>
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
        /// Adds a clone of every entry through Add, so a read-only target throws on the first item,
        /// unless coll is empty.
        /// </summary>
        public void AddRange(WasabiObjectComplianceList coll)
        {
            foreach (WasabiObjectCompliance obj in coll)
            {
                Add((WasabiObjectCompliance)obj.Clone());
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

        public WasabiObjectCompliance this[int index]
        {
            get { return (WasabiObjectCompliance)WrapHelper(m_List[index]); }
            set
            {
                if(readOnly)
                {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }

                m_List[index] = UnwrapHelper(value);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator is an ics200d3 using the same static Wrap delegate.
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(WasabiObjectComplianceList.Wrap));
        }

        /// <summary>
        /// Builds the copy by wrapping each index, cloning it and unwrapping the clone into a new
        /// ics200c; it keeps this list's read-only flag.
        /// </summary>
        public object Clone()
        {
            ics200c newListTmp = new ics200c();
            for(int i = 0; i < this.Count; i++)
            { 
                newListTmp.Add(UnwrapHelper(this[i].Clone()));
            } 
            return new WasabiObjectComplianceList(newListTmp, readOnly);
        }
    }

    /// <summary>
    /// Turns raw records into wrappers one element at a time through the supplied ics200d2.
    /// </summary>
    public class WasabiObjectComplianceEnumerator : System.Collections.Generic.IEnumerator<WasabiObjectCompliance>
    {
        private System.Collections.IEnumerator m_Enumerator;
        private ics200d2 Wrap;

        internal WasabiObjectComplianceEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap)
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

        public WasabiObjectCompliance Current
        {
            // Each read of Current builds a new wrapper over the same record.
            get { return (WasabiObjectCompliance)WrapHelper(m_Enumerator.Current); }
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
        /// Drops the inner enumerator reference without disposing it.
        /// </summary>
        public void Dispose()
        {
            m_Enumerator = null;
        }
    }
}
