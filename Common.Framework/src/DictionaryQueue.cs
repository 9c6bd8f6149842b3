/*
 * Keeps a first-in, first-out queue in which each key appears at most once, so enqueuing a key
 * that is already waiting replaces its value but keeps its place. The dictionary and the queue
 * hold the same Item objects, so a value changed through the dictionary is the value the queue
 * later returns. Both collections are changed together under one lock.
 */
using System;
using System.Collections.Generic;

namespace Common.Framework
{
  public class DictionaryQueue<TKey, TValue>
  {
    #region inner class...
    private class Item
    {
      public readonly TKey Key;
      public TValue Value;

      public Item(TKey key, TValue value)
      {
        Key = key;
        Value = value;
      }
    }
    #endregion

    #region private data members...
    private readonly object itsSync = new object();
    private readonly Dictionary<TKey, Item> itsDic = new Dictionary<TKey, Item>();
    private readonly Queue<Item> itsQueue = new Queue<Item>();
    #endregion

    public int Count
    {
      get { return itsQueue.Count; }
    }

    public void Clear()
    {
      lock (itsSync)
      {
        itsDic.Clear();
        itsQueue.Clear();
      }
    }

    public void Enqueue(TKey key, TValue value)
    {
      lock (itsSync)
      {
        Item item;
        // Example: Enqueue(a,1), Enqueue(b,2), Enqueue(a,3) leaves two entries, and Dequeue then
        // returns 3 before 2.
        if (itsDic.TryGetValue(key, out item))
        {
          item.Value = value;
        }
        else
        {
          item = new Item(key, value);
          itsDic.Add(key, item);
          itsQueue.Enqueue(item);
        }
      }
    }

    public TValue Dequeue()
    {
      lock (itsSync)
      {
        // Queue.Dequeue throws InvalidOperationException when the queue is empty; removing the key
        // afterwards lets that key be enqueued again as a new entry at the back.
        Item item = itsQueue.Dequeue();
        itsDic.Remove(item.Key);
        return item.Value;
      }
    }

    /// <summary>
    /// returns null if no items are in the queue...
    /// </summary>
    public List<TValue> Dequeue(int maxCount)
    {
      // An empty queue gives null rather than an empty list, checked before the lock is taken; a
      // maxCount of zero or less returns an empty list.
      if (itsQueue.Count == 0) return null;

      List<TValue> values = new List<TValue>();

      lock (itsSync)
      {
        while (itsQueue.Count > 0 && values.Count < maxCount)
        {
          Item item = itsQueue.Dequeue();
          itsDic.Remove(item.Key);
          values.Add(item.Value);
        }
      }

      return values;
    }
  }
}
