/*
 * Serializable record of an id with a list of ingredient ids and a list of counts. ToString lists
 * each id: ids 3 and 7 give "[(p:3,c:0)(p:7,c:0)]", and a null or empty id list gives "[]".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.garlator.model.manager.ingredient {
	[Serializable]
	public class IngredientManagerModel {
		public int id;
		public List<int> ingredientIds;
		public List<int> ingredientCount;
		
		public IngredientManagerModel() : this(0, null, null) {}
		
		public IngredientManagerModel(int id, List<int> ingredientsId, List<int> ingredientCount) {
			this.id = id;
			this.ingredientIds = ingredientsId;
			this.ingredientCount = ingredientCount;
		}
		
		public override string ToString() {
			string ret = "[";
			if(ingredientIds != null && ingredientIds.Count > 0) {
				for(int i = 0; i < ingredientIds.Count; i++) {
					ret = ret + string.Format("(p:{0},c:0)", ingredientIds[i]);
				}
			}
			ret = ret + "]";
			return ret;
		}
	}
}
