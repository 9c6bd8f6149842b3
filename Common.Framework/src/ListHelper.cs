using System;
using System.Collections.Generic;

namespace Common.Framework
{
    /// <summary>
    /// A class used as a helper class for doing certain actions on lists.
    /// </summary>
    public class ListHelper
    {
        /// <summary>
        /// A helper method that returns a true or false as to whether an item is
        //  contained in a given list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool Contains<T>(T[] list, T item)
        {
            // Copies the array and compares with the default equality for T. A null array throws.
            List<T> localList = new List<T>(list);
            return (localList.Contains(item));
        }
        
        /// <summary>
        /// A helper method that returns a generic list with the given item inside it.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static List<T> Get<T>(params T[] parameters)
        {
            // The parameters are copied into a new list, so later changes to the list do not reach
            // the caller's array.
            return new List<T>(parameters);
        }

        /// <summary>
        /// A helper method that returns an array of the given generic list type, 
        /// from a list of elements you supply it with.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static T[] GetArray<T>(ICollection<T> list)
        {
            // A new array sized to the current count is filled, so the result is a snapshot of the
            // collection.
            var listArray = new T[list.Count];
            list.CopyTo(listArray, 0);
            return listArray;
        }
    }
}
