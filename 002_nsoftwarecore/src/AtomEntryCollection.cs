/*
 * Keeps a list of AtomEntry objects in step with the children of feedElement, so each add, insert
 * or remove also passes the entry's element to the feed. Index-based calls add the position of the
 * first "entry" child to the list index, because entries may sit after other feed children.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    // A collection of AtomEntry objects.
    internal class AtomEntryCollection : JavaVector, ICloneable
    {

        // The feed that this collection belongs to
        internal ipw200lf feedElement;

        internal AtomEntryCollection(ipw200lf feed)
        {
            feedElement = feed;
        }

        /// <summary>
        /// Scans feed children in order and returns the position of the first whose a() equals
        /// "entry"; with children title, id, entry it returns 2.
        /// </summary>
        private int FirstEntryIndex()
        {
            int index = 0;
            int count = feedElement.f();
            for (; index < count; index++)
            {
                if (feedElement.b(index).a().Equals("entry"))
                {
                    break;
                }
            }
            // With no entry child the result is 0, not count, so an insert at list index 0 goes to
            // feed position 0.
            if (index != count)
            {
                return index;
            }
            return 0;
        }

        #pragma warning disable 1591
        internal override void InsertAt(int index, object entry)
        {
            int start = FirstEntryIndex();
            this.feedElement.b(((AtomEntry)entry).GetEntryElement(), start + index);
            base.InsertAt(index, entry);
        }

        public override int Add(object o)
        {
            this.feedElement.b(((AtomEntry)o).GetEntryElement());
            return base.Add(o);
        }

        /// <summary>
        /// Updates only the list and leaves feedElement untouched.
        /// </summary>
        public void AddToListOnly(object entry)
        {
            base.Add(entry);
        }

        public override void Clear()
        {
            // Repeats h("entry") until i("entry") finds no match.
            while (feedElement.i("entry") != null)
            {
                feedElement.h("entry");
            }
            base.Clear();
        }

        internal override bool RemoveElement(object entry)
        {
            this.feedElement.c(((AtomEntry)entry).GetEntryElement());
            return base.RemoveElement(entry);
        }

        internal override void RemoveElementAt(int index)
        {
            int start = FirstEntryIndex();
            this.feedElement.a(start + index);
            base.RemoveElementAt(index);
        }

        internal override void InsertElementAt(object entry, int index)
        {
            int start = FirstEntryIndex();
            this.feedElement.b(((AtomEntry)entry).GetEntryElement(), start + index);
            base.InsertElementAt(entry, index);
        }
        #pragma warning restore 1591
    }
}
