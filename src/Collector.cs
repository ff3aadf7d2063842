/*
 * Copies a sequence, optionally filtered, into a list and walks it with a cursor that wraps both
 * ways; Next or Previous must move the cursor before Current reads it.
 */
using System;
using System.Collections.Generic;

namespace Image.NET
{
    internal class Collector<T>
    {
        private List<T> _items = new List<T>();

        public int CurrentIndex
        {
            get
            {
                return _currentIndex;
            }
        }

        public int Count { get { return _items == null ? -1 : _items.Count; } }

        public Collector(IEnumerable<T> items)
        {
            if (items == null)
                return;
            foreach (var t in items)
                _items.Add(t);
        }
        public Collector(IEnumerable<T> items, Predicate<T> filter)
        {
            if (items == null || filter == null)
                return;
            foreach (var t in items)
                if (filter(t))
                    _items.Add(t);
        }

        /// <summary>
        /// Starts before the first item, so the first Next lands on index 0 and the first Previous
        /// on the last item.
        /// </summary>
        private int _currentIndex = -1;

        public bool Next()
        {
            if (_items.Count == 0)
                return false;

            _currentIndex++;
            // Wraps past the end: with three items, Next from index 2 goes back to 0.
            if (_currentIndex == _items.Count)
                _currentIndex = 0;
            return true;
        }

        public bool Previous()
        {
            if (_items.Count == 0)
                return false;

            _currentIndex = _currentIndex > 0 ? _currentIndex - 1 : _items.Count - 1;
            return true;
        }

        public T Current()
        {
            if(_items.Count == 0)
                throw new CollectorIsEmptyException();
            return _items[_currentIndex];
        }

        public void Reset()
        {
            // Puts the cursor on the first item itself, not before it, so Current can be read at
            // once.
            _currentIndex = 0;
        }
    }
}
