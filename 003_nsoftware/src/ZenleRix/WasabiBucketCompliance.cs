/*
 * Exposes bucket compliance settings as a public class, plus a typed list and enumerator over
 * them. WasabiBucketCompliance passes every get and set to a held ics200oy and rethrows ics200ee
 * as ZenleRixException; IsLocked is the only property without a setter. WasabiBucketComplianceList
 * stores the ics200oy records in an inner IList. It unwraps values on writes and searches and
 * wraps them on reads. WasabiBucketComplianceEnumerator wraps during iteration, through an
 * ics200d2 delegate pointing at the list's static Wrap. A setter called on a wrapper read from the
 * list acts on the stored record, since both refer to one ics200oy.
 */
using nsoftware.core;
using nsoftware.core.j2cs;
using System;
using System.ComponentModel;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Public view of one bucket's compliance settings. Every accessor forwards to the wrapped
	/// ics200oy and rethrows its ics200ee as ZenleRixException, so callers only ever see the
	/// library's own exception type.
	/// </summary>
	public class WasabiBucketCompliance : ICloneable, IDisposable, ISelfDescriptor
    {

        /// <summary>
        /// The record every accessor acts on; only a constructor sets it, and Dispose nulls it.
        /// </summary>
        private ics200oy obj;

        public WasabiBucketCompliance() : base()
        {
            obj = new ics200oy();
        }
        
        /// <summary>
        /// Takes five values, none of them for IsLocked, whose value can only come from obj.
        /// </summary>
        public WasabiBucketCompliance(string status, string lockTime, int retentionDays, string conditionalHold, string deleteAfterRetention) : base()
        {
            obj = new ics200oy(status, lockTime, retentionDays, conditionalHold, deleteAfterRetention);
        }
        
        /// <summary>
        /// Used by the list's Wrap; it holds the caller's record by reference, so edits through
        /// this wrapper reach the list entry.
        /// </summary>
        internal WasabiBucketCompliance(ics200oy obj)
        {
            this.obj = obj;
        }

        internal ics200oy Unwrap()
        {
            return obj;
        }

        /// <summary>
        /// Each setter hands the value to obj as given, with no check here; any rejection arrives
        /// as ics200ee and leaves as ZenleRixException from the assignment.
        /// </summary>
        [DefaultValue("")]
        public string ConditionalHold
        {
            get
            {
                try
                {
                    return obj.f();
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
                    obj.d(value);
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        [DefaultValue("")]
        public string DeleteAfterRetention
        {
            get
            {
                try
                {
                    return obj.g();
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
                    obj.e(value);
                }
                catch (ics200ee e)
                {
                    
                    throw new ZenleRixException(e);
                }
                
            }
        }
        
        /// <summary>
        /// Read-only in this class: it has no setter, and no constructor parameter feeds it.
        /// </summary>
        [DefaultValue("")]
        public string IsLocked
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
        public string LockTime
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
        
        /// <summary>
        /// DefaultValue(-1) marks -1 as the designer default for this int, unlike the empty-string
        /// defaults of the string properties; it does not assign -1.
        /// </summary>
        [DefaultValue(-1)]
        public int RetentionDays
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

            // This setter and the Status setter call same-named members of obj; C# picks between
            // them by the int or string argument type.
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
        
        [DefaultValue("")]
        public string Status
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
        /// After this call obj is null, so any property access or Clone throws
        /// NullReferenceException rather than ZenleRixException. A second Dispose is harmless
        /// because of the null check.
        /// </summary>
        public void Dispose()
        {
            if (obj != null && obj is IDisposable)
                ((IDisposable)obj).Dispose();
            obj = null;
        }

        /// <summary>
        /// Wraps whatever obj.Clone() yields in a new WasabiBucketCompliance, so the result is
        /// never this wrapper.
        /// </summary>
        public object Clone()
        {
            return new WasabiBucketCompliance((ics200oy)obj.Clone());
        }

        /// <summary>
        /// Forwards only when obj implements ISelfDescriptor; a null obj after Dispose fails the is
        /// test, so an empty array comes back instead of an exception.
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
            // The && short-circuits, so obj is cast only after the is test has passed.
            return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
        }

    }

    public sealed class WasabiBucketComplianceList : System.Collections.Generic.IList<WasabiBucketCompliance>, System.Collections.IList, ICloneable
    {
        /// <summary>
        /// Raw ics200oy entries or nulls; wrappers are never stored here.
        /// </summary>
        private System.Collections.IList m_List;
        /// <summary>
        /// Fixed by the constructor; no member changes it later, and Clone copies it.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// Wraps the passed list in place, so the creator can still change it directly, bypassing
        /// the read-only flag.
        /// </summary>
        internal WasabiBucketComplianceList(System.Collections.IList list, bool readOnly)
        {
            m_List = list;
            this.readOnly = readOnly;
        }

        public void Add(WasabiBucketCompliance value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(WasabiBucketCompliance value)
        {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(WasabiBucketCompliance value)
        {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, WasabiBucketCompliance value)
        {
            if(readOnly)
            {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }

            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// Contains runs before Remove because IList.Remove gives no result; the returned bool
        /// reflects presence before the call.
        /// </summary>
        public bool Remove(WasabiBucketCompliance value)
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
        /// Stops at whichever runs out first, the list or the array: with 3 items, a 10-slot array
        /// and index 8, items 0 and 1 land in slots 8 and 9 and item 2 is not copied, with no
        /// exception.
        /// </summary>
        public void CopyTo(WasabiBucketCompliance[] array, int index)
        {
            System.Collections.IEnumerator enumerator = GetEnumerator();
            while(enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(WrapHelper(enumerator.Current), index++);
            }
        }

        public System.Collections.Generic.IEnumerator<WasabiBucketCompliance> GetEnumerator()
        {
            // Hands the enumerator the static Wrap as an ics200d2, so wrapping happens lazily, one
            // element per read of Current.
            return new WasabiBucketComplianceEnumerator(m_List.GetEnumerator(), new ics200d2(WasabiBucketComplianceList.Wrap));
        }

        /// <summary>
        /// Returns whatever index m_List.Add reports for the stored record.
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
        /// The getter wraps on every call; the setter checks the read-only flag, then stores the
        /// unwrapped record.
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
        /// Enumerates m_List directly, so each element is wrapped exactly once before SetValue.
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
        /// Returns a WasabiBucketCompliance as is; anything else is cast to ics200oy, and a wrong
        /// type throws InvalidCastException.
        /// </summary>
        static object Wrap(object o)
        {
            if (o is WasabiBucketCompliance)
            {
                return o;
            }

            return new WasabiBucketCompliance((ics200oy)o);
        }

        /// <summary>
        /// Lets object overloads accept a raw ics200oy as well as a wrapper.
        /// </summary>
        static object Unwrap(object o)
        {
            if (o is ics200oy)
            {
                return o;
            }

            return ((WasabiBucketCompliance)o).Unwrap();
        }

        /// <summary>
        /// Keeps null out of Wrap, so a null entry reads back as null.
        /// </summary>
        private object WrapHelper(object o)
        {
            if(o != null)
            {
                return WasabiBucketComplianceList.Wrap(o);
            }
            return null;
        }

        private object UnwrapHelper(object o)
        {
            if(o != null)
            {
                return WasabiBucketComplianceList.Unwrap(o);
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
        /// Clones each source entry before adding it, so the two lists do not share wrappers; Add's
        /// read-only check still applies to each item.
        /// </summary>
        public void AddRange(WasabiBucketComplianceList coll)
        {
            foreach (WasabiBucketCompliance obj in coll)
            {
                Add((WasabiBucketCompliance)obj.Clone());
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

        /// <summary>
        /// Reports the local flag, while IsFixedSize still comes from m_List.
        /// </summary>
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

        public WasabiBucketCompliance this[int index]
        {
            get { return (WasabiBucketCompliance)WrapHelper(m_List[index]); }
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
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(WasabiBucketComplianceList.Wrap));
        }

        /// <summary>
        /// Each element is wrapped by the indexer, cloned, and unwrapped into a fresh ics200c; the
        /// result carries the same read-only flag.
        /// </summary>
        public object Clone()
        {
            ics200c newListTmp = new ics200c();
            for(int i = 0; i < this.Count; i++)
            { 
                newListTmp.Add(UnwrapHelper(this[i].Clone()));
            } 
            return new WasabiBucketComplianceList(newListTmp, readOnly);
        }
    }

    /// <summary>
    /// Typed enumerator that wraps raw records from the inner enumerator through the supplied
    /// delegate.
    /// </summary>
    public class WasabiBucketComplianceEnumerator : System.Collections.Generic.IEnumerator<WasabiBucketCompliance>
    {
        private System.Collections.IEnumerator m_Enumerator;
        private ics200d2 Wrap;

        internal WasabiBucketComplianceEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap)
        {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        /// <summary>
        /// Guards the delegate from null elements; a null record yields a null Current.
        /// </summary>
        protected object WrapHelper(object o)
        {
            if(o != null)
            {
                return Wrap(o);
            }
            return null;
        }

        public WasabiBucketCompliance Current
        {
            get { return (WasabiBucketCompliance)WrapHelper(m_Enumerator.Current); }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return WrapHelper(m_Enumerator.Current); }
        }

        /// <summary>
        /// MoveNext and Reset go straight to the inner enumerator, so whether Reset works depends
        /// on m_List's enumerator.
        /// </summary>
        public bool MoveNext()
        {
            return m_Enumerator.MoveNext();
        }

        public void Reset()
        {
            m_Enumerator.Reset();
        }

        /// <summary>
        /// Clears the reference only; the inner enumerator is not disposed.
        /// </summary>
        public void Dispose()
        {
            m_Enumerator = null;
        }
    }
}
