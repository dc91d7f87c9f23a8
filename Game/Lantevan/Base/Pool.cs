using System;
using System.Collections.Generic;

namespace Lantevan.Base
{
    /// <summary>
    /// Object pool. Elements are made by the factory given to the constructor; WhenBusy runs on an
    /// element when it is taken, WhenFree when it is made free or given back.
    /// </summary>
    public class Pool<T>
    {
        public Action<T> WhenBusy;
        public Action<T> WhenFree;

        private Func<T> _creator;
        private List<T> _freeList = new List<T>();
        private List<T> _busyList = new List<T>();

        public Pool(Func<T> creator)
        {
            _creator = creator;
        }

        /// <summary>
        /// Elements in use, in the order they were taken.
        /// </summary>
        public List<T> BusyList
        {
            get
            {
                return _busyList;
            }
        }

        /// <summary>
        /// Makes count new elements and puts them on the free list.
        /// </summary>
        public void IncreaseFreeElement(int count)
        {
            for (int i = 0; i < count; i++)
            {
                T e = _creator();
                _freeList.Add(e);
                if (WhenFree != null)
                {
                    WhenFree(e);
                }
            }
        }

        /// <summary>
        /// Takes a free element, making a new one when none is free.
        /// </summary>
        public T GetFreeElement()
        {
            T e;
            if (_freeList.Count > 0)
            {
                e = _freeList[_freeList.Count - 1];
                _freeList.RemoveAt(_freeList.Count - 1);
            }
            else
            {
                e = _creator();
            }
            _busyList.Add(e);
            if (WhenBusy != null)
            {
                WhenBusy(e);
            }
            return e;
        }

        /// <summary>
        /// Gives an element back. An element that is not in use is left as it is.
        /// </summary>
        public void FreeElement(T e)
        {
            if (!_busyList.Remove(e))
            {
                return;
            }
            _freeList.Add(e);
            if (WhenFree != null)
            {
                WhenFree(e);
            }
        }

        public void FreeAll()
        {
            while (_busyList.Count > 0)
            {
                FreeElement(_busyList[_busyList.Count - 1]);
            }
        }
    }
}
