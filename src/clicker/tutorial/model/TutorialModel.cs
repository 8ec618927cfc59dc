/*
 * Serializable record pairing an id with the list of tutorial screen names already viewed.
 */
using System;
using System.Collections.Generic;

namespace com.garlator.clicker.tutorial.model
{
	[Serializable]
	public class TutorialModel {
		public int id;
		
		public List<string> tutorialScreensViewed;
		
		public TutorialModel(){}
		
		public TutorialModel(int id, List<string> viewedScenes){
			this.id = id;
			this.tutorialScreensViewed = viewedScenes;
		}
		
		public TutorialModel(TutorialModel other){
			this.id = other.id;
			// Builds a new list so that adding screens to the copy leaves the source's list
			// untouched; throws if the source list is null.
			this.tutorialScreensViewed = new List<string>();
			foreach(string i in other.tutorialScreensViewed) {
				this.tutorialScreensViewed.Add(i);
			}
		}
	}
}
