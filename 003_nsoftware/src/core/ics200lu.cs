/*
 * Stores query parameters as name/value pairs and orders them by name, then by value, through a
 * static comparison that a flag switches between two comparers. It also provides two growable
 * lists, one of int and one of long, built on the same array-growing scheme.
 */
namespace nsoftware.core {
   using System;
   internal class QueryParamEntity : ICloneable {
      private ics200d0 name   = new ics200d0();
      private ics200d0 value   = new ics200d0();
      public QueryParamEntity() {
      }
      public QueryParamEntity(string nameText, string valueText) {
         name.e(nameText);
         value.e(valueText);
      }
      public string GetName() {
         return name.a();
      }
      public void SetName(string text) {
         name.e(text);
      }
      public void AssignName(string text, int number) {
         name.c(text,number);
      }
      public void AssignName(string text, string other) {
         name.c(text,other);
      }
      public string GetValue() {
         return value.a();
      }
      public void SetValue(string text) {
         value.e(text);
      }
      public void SetValue(int number) {
         value.c();
         value.a(number);
      }
      public void AppendValue(long number) {
         value.a(number);
      }
      /// <summary>
      /// MemberwiseClone is shallow, so the clone shares the same name and value holder objects
      /// with the original rather than getting its own.
      /// </summary>
      public Object Clone() {
         return MemberwiseClone();
      }
      internal void AddValue(string text) {
         value.d(text);
      }
      internal int CompareTo(QueryParamEntity other, bool mode) {
         return Compare(name.a(),value.a(),other.name.a(),other.value.a(),mode);
      }
      /// <summary>
      /// Names decide the order, and values are compared only when the names tie. The mode flag
      /// selects ics200d0.a when true or ics200d0.b when false, and the same choice is used for
      /// both names and values.
      /// </summary>
      static internal int Compare(string firstName, string firstValue, string secondName, string secondValue, bool mode) {
         int val = mode ? ics200d0.a(firstName,secondName) : ics200d0.b(firstName,secondName);
         if (val == 0) {
            if (!mode)
               return ics200d0.b(firstValue,secondValue);
            else
               return ics200d0.a(firstValue,secondValue);
         }
         else
            return val;
      }
   }
   internal class IntList {
      private int count;
      private int [] items;
      public IntList() {
         Clear();
      }
      /// <summary>
      /// Clear replaces the backing array with a new one of length 10 instead of just zeroing
      /// count, so capacity also shrinks back to 10.
      /// </summary>
      public void Clear() {
         count = 0;
         items = new int [10];
      }
      public int Count() {
         return count;
      }
      public int Get(int index) {
         return items[index];
      }
      public void Add(int item) {
         // When the array is full, capacity grows by half, using integer division: 10 becomes 15,
         // then 22, then 33.
         if (count == items.Length) {
            int [] tmp = new int [items.Length + (items.Length / 2)];
            j2cs.ics200a.a(items,0,tmp,0,items.Length);
            items = tmp;
         }
         items[count] = item;
         count++;
      }
   }
   /// <summary>
   /// LongList mirrors IntList: it starts at capacity 10 and grows by half whenever the array is
   /// full.
   /// </summary>
   internal class LongList {
      private int count;
      private long [] items;
      public LongList() {
         Clear();
      }
      public void Clear() {
         count = 0;
         items = new long [10];
      }
      public int Count() {
         return count;
      }
      public long Get(int index) {
         return items[index];
      }
      public void Add(long item) {
         if (count == items.Length) {
            long [] tmp = new long [items.Length + (items.Length / 2)];
            j2cs.ics200a.a(items,0,tmp,0,items.Length);
            items = tmp;
         }
         items[count] = item;
         count++;
      }
   }
}
