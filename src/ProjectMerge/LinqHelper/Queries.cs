/*
 * LINQ-style helpers written as plain static methods that take the sequence as their first
 * argument. Where, Select, Take and Reverse are deferred iterators that do nothing until
 * enumerated. FirstOrDefault, ForEach, Max, GroupBy and Contains walk the sequence at once.
 * Reverse buffers the entire source on its first step.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Vector.DaVinci.ProjectMerge.LinqHelper
{
    static class Queries
    {
        #region First and Last methods

        /// <summary>
        /// Returns the first element, or default(T) (null or 0) when the sequence is empty. The
        /// enumerator is disposed either way.
        /// </summary>
        internal static T FirstOrDefault<T>(IEnumerable<T> items)
        {
            using (IEnumerator<T> iter = items.GetEnumerator())
            {
                if (iter.MoveNext())
                {
                    return iter.Current;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Stops at the first match. If the matching element equals default(T), the result looks
        /// the same as finding no match.
        /// </summary>
        internal static T FirstOrDefault<T>(IEnumerable<T> items, Predicate<T> action)
        {
            using (IEnumerator<T> iter = items.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    if (action(iter.Current))
                    {
                        return iter.Current;
                    }
                }
            }

            return default(T);
        }

        #endregion

        #region Where methods

        /// <summary>
        /// The predicate runs only as the caller enumerates. The using block disposes the source
        /// enumerator when iteration ends or the caller stops early.
        /// </summary>
        internal static IEnumerable<T> Where<T>(IEnumerable<T> items, Predicate<T> action)
        {
            using (IEnumerator<T> iter = items.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    if (action(iter.Current))
                    {
                        yield return iter.Current;
                    }
                }
            }
        }

        /// <summary>
        /// Overload for non-generic sequences. It casts each element to T before the predicate, so
        /// an element of another type throws InvalidCastException during enumeration.
        /// </summary>
        internal static IEnumerable<T> Where<T>(IEnumerable items, Predicate<T> action)
        {
            IEnumerator iter = items.GetEnumerator();
            {
                while (iter.MoveNext())
                {
                    if (action((T)iter.Current))
                    {
                        yield return (T)iter.Current;
                    }
                }
            }
        }

        #endregion

        #region eachOf methods

        internal static void ForEach<T>(IEnumerable<T> items, System.Action<T> action)
        {
            foreach(var item in items)
            {
                action(item);
            }
        }

        #endregion eachOf methods

        #region Max method

        /// <summary>
        /// Returns int.MinValue for an empty sequence. Example: selector values 3, 7, 5 give 7.
        /// </summary>
        internal static int Max<T>(IEnumerable<T> items, GenericDelegates.Func<T, int> action)
        {
            int max = int.MinValue;

            foreach(var item in items)
            {
                int val = action(item);

                if (val > max)
                {
                    max = val;
                }
            }

            return max;
        }

        #endregion

        #region GroupBy method

        /// <summary>
        /// Builds the groups eagerly. Each group keeps the source order of its items, and keys use
        /// the dictionary's default equality. A null key throws ArgumentNullException from the
        /// dictionary. Example: "ab", "c", "de" grouped by length give {2: [ab, de], 1: [c]}.
        /// </summary>
        internal static Dictionary<T, IEnumerable<U>> GroupBy<T, U>(IEnumerable<U> items, GenericDelegates.Func<U, T> action)
        {
            Dictionary<T, IEnumerable<U>> groupings = new Dictionary<T,IEnumerable<U>>();

            foreach (var item in items)
            {
                T key = action(item);

                IEnumerable<U> group;
                List<U> list;
                if (groupings.TryGetValue(key, out group))
                {
                    list = group as List<U>;
                }
                else
                {
                    list = new List<U>();
                    groupings.Add(key, list);
                }
                if (list != null)
                {
                    list.Add(item);
                }
            }

            return groupings;
        }
        #endregion

        #region Select methods

        /// <summary>
        /// Deferred: the selector runs once per element as the result is enumerated.
        /// </summary>
        internal static IEnumerable<T> Select<T, U>(IEnumerable<U> items, GenericDelegates.Func<U, T> action)
        {
            foreach(var item in items)
            {
                yield return action(item);
            }
        }

        #endregion

        #region Contains method

        /// <summary>
        /// Calls Equals on the searched item, so that item must not be null whenever the sequence
        /// has elements.
        /// </summary>
        internal static bool Contains<T>(IEnumerable<T> items, T item)
        {
            foreach(var i in items)
            {
                if(item.Equals(i))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Take methods

        /// <summary>
        /// The source element after the last one taken is still fetched before the loop breaks.
        /// Example: count 2 over a, b, c yields a and b but reads c. A count of 0 or less yields
        /// nothing but still reads the first element.
        /// </summary>
        internal static IEnumerable<T> Take<T>(IEnumerable<T> items, int count)
        {
            int counter = 0;
            foreach (var item in items)
            {
                if (counter >= count)
                {
                    break;
                }
                yield return item;

                ++counter;
            }
        }

        #endregion

        #region Reverse methods

        /// <summary>
        /// Nothing is read from the source until the result is first enumerated.
        /// </summary>
        internal static IEnumerable<T> Reverse<T>(IEnumerable<T> items)
        {
            return ReverseIterator<T>(items);
        }

        private static IEnumerable<T> ReverseIterator<T>(IEnumerable<T> source)
        {
            var buffer = new Buffer<T>(source);
            for (int i = buffer.count - 1; i >= 0; --i)
            {
                yield return buffer.items[i];
            }
        }

        /// <summary>
        /// Copies a sequence into an array. An ICollection is copied in one step using Count and
        /// CopyTo. Any other sequence grows the array 4, 8, 16…, doubling each time it is full, so
        /// a fifth element copies four into a new array of 8. For an empty source, items stays null
        /// and count 0, so ReverseIterator's loop never indexes it.
        /// </summary>
        internal struct Buffer<TElement>
        {
            internal TElement[] items;
            internal int count;

            internal Buffer(IEnumerable<TElement> source)
            {
                TElement[] array = null;
                int num = 0;
                var collection = source as ICollection<TElement>;
                if (collection != null)
                {
                    num = collection.Count;
                    if (num > 0)
                    {
                        array = new TElement[num];
                        collection.CopyTo(array, 0);
                    }
                }
                else
                {
                    foreach (TElement local in source)
                    {
                        if (array == null)
                        {
                            array = new TElement[4];
                        }
                        else if (array.Length == num)
                        {
                            TElement[] destinationArray = new TElement[num * 2];
                            Array.Copy(array, 0, destinationArray, 0, num);
                            array = destinationArray;
                        }
                        array[num] = local;
                        num++;
                    }
                }
                this.items = array;
                this.count = num;
            }
        }

        #endregion
    }
}
