// Stand-in for the runtime library (Pelsaria.PPJ.Runtime): SalArray<T>, SAL's one-dimensional arrays, fixed ("1:13")
// or dynamic (growing on access); elements are created on first access.
using System;

namespace Pelsaria.PPJ.Runtime
{
    public class SalArray<T>
    {
        T[] items = new T[0];          // items[i] is element i (absolute index)
        int upper = -1;                // the highest index in use; -1 when empty
        public SalArray() { }
        /// <summary>A fixed array of size elements (0 .. size-1).</summary>
        public SalArray(int size) { upper = size - 1; }
        /// <summary>Bounds as "low:high" (or "high"), e.g. "1:13".</summary>
        public SalArray(string bounds)
        {
            var p = bounds.Split(':');
            upper = p.Length == 2 ? int.Parse(p[1].Trim()) : int.Parse(p[0].Trim()) - 1;
        }
        static T Create() => typeof(T).IsClass && typeof(T) != typeof(string) ? (T)Activator.CreateInstance(typeof(T)) : default;
        /// <summary>Makes sure element i exists (a dynamic array grows to it) and returns the backing array indexed absolutely.</summary>
        public T[] GetArray(int i)
        {
            if (i < 0) throw new IndexOutOfRangeException("SalArray index " + i);
            if (i >= items.Length)
            {
                int old = items.Length;
                Array.Resize(ref items, Math.Max(i + 1, old * 2));
                for (int k = old; k < items.Length; k++) items[k] = Create();
            }
            if (i > upper) upper = i;
            return items;
        }
        /// <summary>Element i; reading past the end gives the empty value (a new object for class elements, which stays).</summary>
        public T this[int i] { get => i > upper && !typeof(T).IsClass ? default : GetArray(i)[i]; set => GetArray(i)[i] = value; }
        public T this[SalNumber i] { get => this[(int)i]; set => this[(int)i] = value; }
        /// <summary>Highest index in use (SalArrayGetUpperBound); -1 when empty.</summary>
        /// <summary>Sets the highest index (SalArraySetUpperBound); -1 empties the array.</summary>
        public bool SetUpperBound(int dim, int bound)
        {
            for (int k = Math.Max(0, bound + 1); k < items.Length; k++) items[k] = Create();
            upper = bound;
            return true;
        }
    }
}
