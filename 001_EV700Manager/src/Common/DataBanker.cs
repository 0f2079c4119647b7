/*
 * Keeps one application-wide object-to-object store behind a singleton; every caller of
 * GetInstance shares the same dictionary, so a value stored under a key is seen, and can be
 * replaced, by any other code using that key.
 */
using System;
using System.Collections.Generic;

namespace EV700Manager.Common
{
    public class DataBanker
    {

        private static readonly DataBanker _instance = new DataBanker();

        private System.Collections.IDictionary _holder = 
            new System.Collections.Generic.Dictionary<object, object>();

        private DataBanker()
        {
        }

        public static DataBanker GetInstance()
        {
            return _instance;
        }

        public object this[object key]
        {
            // Through the non-generic IDictionary interface a missing key reads as null rather
            // than throwing.
            get { return _holder[key ];}
            set 
            {
                // Dictionary配下に同じキーがあると、追加できないため、
                // あらかじめ削除をしてから、追加する。
                if (_holder.Contains(key))
                {
                    _holder.Remove(key);
                }
                _holder[key] = value;
            }
        }



        /// <summary>
        /// キーに該当する値を消去
        /// </summary>
        /// <param name="key">オブジェクト</param>
        public void Remove(string key)
        {
            _holder.Remove(key);
        }

        /// <summary>
        /// すべての値を消去
        /// </summary>
        public void RemoveAll()
        {
            _holder.Clear();
        }


        /// <summary>
        /// 格納されている値の量
        /// </summary>
        /// <returns>個数</returns>
        public int Count()
        {
            return _holder.Count;
        }

        /// <summary>
        /// Remove and Contains take string keys, while the indexer accepts any object as key.
        /// </summary>
        public  bool Contains(string key)
        {
            return _holder.Contains(key);
        }

        public System.Collections.ICollection Keys
        {
            // A live view of the keys; changing the store while enumerating it throws.
            get { return _holder.Keys; }
        }

    }
}
