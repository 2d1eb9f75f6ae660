/*
 * Keeps request ids in arrival order in an array bounded by capacity. Enqueue appends and returns
 * 1 instead when full; RemoveHead returns 1 unless the given id is at the front.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core {
internal class RequestIdQueue {
   private int[] items;
   private int count = 0;
   private int id = 0;
   public iph200k9 Context;
   private int capacity = 128;
   internal RequestIdQueue() {
      items = new int[capacity];
   }
   public int Enqueue(int requestId) {
      if (count < capacity) {
         items[count] = requestId;
         count++;
         return 0;
      }
      return 1;
   }
   /// <summary>
   /// For [4,7,9], RemoveHead(7) returns 1 and changes nothing; RemoveHead(4) shifts the array to
   /// [7,9].
   /// </summary>
   public int RemoveHead(int requestId) {
      if (count > 0 && items[0] == requestId) {
         for(int f=1; f < count; f++) {
            items[f-1] = items[f];
         }
         count--;
         return 0;
      }
      return 1;
   }
   /// <summary>
   /// -1 means empty, so an enqueued id of -1 looks the same.
   /// </summary>
   internal int Peek() {
      if (count <= 0) {
         return -1;
      }
      return items[0];
   }
   internal bool IsFull() {
      return (count == capacity);
   }
   internal int GetCount() {
      return count;
   }
   internal int GetId() {
      return id;
   }
   internal int SetId(int value) {
      id = value;
      return 0;
   }
   /// <summary>
   /// The array only grows; a smaller value keeps it but lowers the limit used by Enqueue and
   /// IsFull.
   /// </summary>
   internal int SetCapacity(int value) {
      capacity = value;
      if (capacity > items.Length) {
         Array.Resize(ref items, capacity);
      }
      return 0;
   }
}
}
