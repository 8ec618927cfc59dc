/*
 * Serializable data holder with an id and two integer lists: one of potion ids, and one named for
 * counts.
 */
using System;
using System.Collections.Generic;

namespace com.garlator.model.manager.potion
{
	[Serializable]
	public class PotionManagerModel
		{
		public int id;

		public List<int> potionIds;
		
		public List<int> potionCount;

		/// <summary>
		/// The default constructor leaves both lists null, so readers must check them before use.
		/// </summary>
		public PotionManagerModel() : this(0,null,null)
		{
		}
		
		public PotionManagerModel(int id, List<int> potionIds, List<int> potionCount)
		{
			this.id = id;
			this.potionIds = potionIds;
			this.potionCount = potionCount;
		}

        /// <summary>
        /// A null or empty potionIds gives "[]"; otherwise one parenthesized entry is appended for
        /// each id.
        /// </summary>
        public override string ToString(){

            string s = "[";
            if(potionIds != null && potionIds.Count>0){
                for(int i = 0; i<potionIds.Count; i++){
                    s+= string.Format("(p:{0},c:0)",potionIds[i]);
                }
            }
            s+="]";

            return s;
        }

	}
}
