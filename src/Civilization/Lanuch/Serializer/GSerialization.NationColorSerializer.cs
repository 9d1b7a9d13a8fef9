/*
 * Maps nation color rows by ID for quick lookup. Init builds the colors dictionary from mArrays,
 * and GetClr reads that dictionary directly, so Init must run before any GetClr call. Destroy
 * drops both the array and the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class NationColorSerializer:global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "NationColor";
        [SerializeField]
        private NationColorInfo[] mArrays = null;

        bool bInit = false;

        /// <summary>
        /// Created only inside Init. It stays null until then and becomes null again after Destroy.
        /// </summary>
        Dictionary<int, NationColorInfo> colors;

       
        public void Init()
        {
            if (!bInit)
            {
                colors = new Dictionary<int, NationColorInfo>();
                for (int i = 0; i < mArrays.Length; i++)
                {
                    // Dictionary.Add throws on a repeated ID, so each row's ID must be unique.
                    colors.Add(mArrays[i].ID, mArrays[i]);

                }
            }
                
        }


        /// <summary>
        /// Returns the row for the ID, or null when the ID is not in colors.
        /// </summary>
        public NationColorInfo GetClr(int id)
        {
           
                NationColorInfo info;
                
                if (colors.TryGetValue(id, out info))
                {
                    return info;
                }
            
           
            return null;
        }
        /// <summary>
        /// Counts the raw array rows, not the dictionary entries.
        /// </summary>
        public int Count { get { return mArrays.Length; } }
        public override void Destroy ()
        {
            bInit = false;
            mArrays = null;
            if(colors != null)
            {
                colors.Clear();
                colors = null;
            }
            base.Destroy ();
		}
    }
}
