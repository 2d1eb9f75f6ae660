/*
 * Reuses IDisposable objects across threads. GetObject takes any pooled item, in no set order, or
 * builds a new one with the generator when the bag is empty, and PutObject returns an item to the
 * pool.
 */
using System;
using System.Collections.Concurrent;
 
namespace BRADETO.Shared
{
  // Usage: ObjectPool<SomeObject> mypool = new ObjectPool<SomeObject>( ()=> new SomeObject(<paramsHere>) );
  
  public class ObjectPool<T> where T : IDisposable
  {
    public ConcurrentBag<T> _objects;
    private Func<T> _objectGenerator;
 
    public ObjectPool(Func<T> objectGenerator)
    {
      if (objectGenerator == null) throw new ArgumentNullException("objectGenerator");
      _objects = new ConcurrentBag<T>();
      _objectGenerator = objectGenerator;
    }
 
    public T GetObject()
    {
      T item;
      if (_objects.TryTake(out item)) return item;
      return _objectGenerator();
    }
 
    public void PutObject(T item)
    {
      _objects.Add(item);
    }
    
    public void RemoveAll()
    {
        T ctx;
        // Disposes only the items currently in the pool; objects handed out and not put back are
        // not touched.
        while (_objects.TryTake(out ctx))
        {
            ctx.Dispose();
        }
    }
  }
}
