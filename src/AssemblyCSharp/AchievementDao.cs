/*
 * Declares an empty class whose constructor does nothing; it holds no state and has no other
 * members.
 */
using com.zentedor.commons.model.achievements;
using com.garlator.model;
using com.garlator.model.business.dao;
using com.garlator.model.database;
using com.garlator.utils.crytpo;
using com.garlator.utils.logger;

using UnityEngine;

namespace AssemblyCSharp
{
	public class AchievementDao
	{
		public AchievementDao ()
		{
		}
	}

}
