using System;

using UnityEngine;
using UnityEngine.UI;

using EnhancedUI;
using EnhancedUI.EnhancedScroller;

using com.garlator.util.languaje;
using com.garlator.ui;
using com.garlator.clicker.ui.panel.help;

namespace com.garlator.help
{
	/// <summary>
	/// Help popup that fills an EnhancedScroller with one cell per help topic and registers with
	/// PopupManager while visible.
	/// </summary>
	public class Help : MonoBehaviour, IEnhancedScrollerDelegate, IPopup 
	{
		private bool helpLoaded = false;

		public GameObject helpPanel;

		public Sprite gameObjectiveImage;
		public Sprite gamePlayImage;
		public Sprite playerImage;

		public Sprite miniHeroeImage01;
		public Sprite miniHeroeImage02;
		public Sprite miniHeroeImage03;
		public Sprite miniHeroeImage04;

		public Sprite helperImage01;
		public Sprite helperImage02;

		public Sprite artifactImage01;
		public Sprite artifactImage02;

		public Sprite dailyDungeonImage;

		public Sprite dailyQuestImage;

		public Sprite strategyImage01;
		public Sprite strategyImage02;
		public Sprite strategyImage03;
		public Sprite strategyImage04;

		public Sprite weaponImage01;
		public Sprite weaponImage02;
		public Sprite weaponImage03;
		public Sprite weaponImage04;

		public Sprite potionImage01;
		public Sprite potionImage02;
		public Sprite potionImage03;
		public Sprite potionImage04;
	
		// The list of data for the scroller
		private SmallList<HelpData> _data;			

		// The scroller itself
		public EnhancedScroller scroller;		

		// This will be our cell prefab. 
		public EnhancedScrollerCellView cellViewPrefab;

		// Use this for initialization
		void Start () 
		{
			// The delegate must be set before any ReloadData, because the scroller asks this
			// object for the cell count, the sizes and the views.
			scroller.Delegate = this;

			_data = new SmallList<HelpData>();

			// Starts hidden, so the panel only appears through ShowHelp.
			HideHelp();
	
		}

		/// <summary>
		/// Clearing the flag makes the next ShowHelp rebuild every topic, so the texts are fetched
		/// again from LanguajeManager.
		/// </summary>
		public void Init()
		{
			helpLoaded = false;
		}

		public void ShowHelp()
		{
			// Topics are built once and reused on later opens until Init resets the flag.
			if(helpLoaded == false) 
			{
				LoadData();

				helpLoaded = true;
			}

			// Without a panel nothing is shown or registered with PopupManager, although the data
			// has already been loaded.
			if(helpPanel != null)
			{
				helpPanel.SetActive(true);
			
				PopupManager.Instance.AddPopup(this);
			}
		}

		private void LoadData()
		{
			// The list is cleared rather than appended to, so a reload never duplicates topics.
			if(_data == null)
			{
				_data = new SmallList<HelpData>();
				
			}
			else
			{
				_data.Clear();
			}


			//	============================================================
			HelpData objectivesHelp = new HelpData();
			
			objectivesHelp.helpText = LanguajeManager.Instance.GetObjectivesHelp();
			
			objectivesHelp.helpSprites = new Sprite[]{ gameObjectiveImage };
			//	=============================================================
			HelpData gamePlayHelp = new HelpData();
			
			gamePlayHelp.helpText = LanguajeManager.Instance.GetGamePlayHelp();
			
			gamePlayHelp.helpSprites = new Sprite[]{ gamePlayImage };
			//	=============================================================
			HelpData playerHelp = new HelpData();
			
			playerHelp.helpText = LanguajeManager.Instance.GetPlayerHelp();
			
			playerHelp.helpSprites = new Sprite[]{ playerImage };
			//	=============================================================

			HelpData miniHeroesHelp = new HelpData();
			
			miniHeroesHelp.helpText = LanguajeManager.Instance.GetMiniHeroesHelp();
			
			// Sprites left unassigned in the inspector stay in these arrays as null entries.
			miniHeroesHelp.helpSprites = new Sprite[]{ miniHeroeImage01, miniHeroeImage02, miniHeroeImage03, miniHeroeImage04};
			//	=============================================================

			HelpData helpersHelp = new HelpData();
			
			helpersHelp.helpText = LanguajeManager.Instance.GetHelpersHelp();
			
			helpersHelp.helpSprites = new Sprite[]{ helperImage01, helperImage02};
			//	=============================================================

			HelpData artifactsHelp = new HelpData();
			
			artifactsHelp.helpText = LanguajeManager.Instance.GetArtifactsHelp();
			
			artifactsHelp.helpSprites = new Sprite[]{ artifactImage01, artifactImage02};
			//	=============================================================

			HelpData dungeonHelp = new HelpData();
			
			dungeonHelp.helpText = LanguajeManager.Instance.GetDailyDungeonHelp();
			
			dungeonHelp.helpSprites = new Sprite[]{dailyDungeonImage};
			//	=============================================================
			
			HelpData dailyQuestHelp = new HelpData();
			
			dailyQuestHelp.helpText = LanguajeManager.Instance.GetDailyQuestHelp();
			
			dailyQuestHelp.helpSprites = new Sprite[]{dailyQuestImage};
			//	=============================================================
			
			HelpData strategyHelp = new HelpData();
			
			strategyHelp.helpText = LanguajeManager.Instance.GetStrategyHelp();
			
			strategyHelp.helpSprites = new Sprite[]{ strategyImage01, strategyImage02,strategyImage03, strategyImage04};
			//	=============================================================
			HelpData weaponHelp = new HelpData();
			
			weaponHelp.helpText = LanguajeManager.Instance.GetWeaponsHelp();
			
			weaponHelp.helpSprites = new Sprite[]{ weaponImage01, weaponImage02, weaponImage03, weaponImage04};
			//===============================================================
			
			HelpData potionHelp = new HelpData();
			
			potionHelp.helpText = LanguajeManager.Instance.GetPotionHelp();
			
			potionHelp.helpSprites = new Sprite[]{ potionImage01, potionImage02, potionImage03, potionImage04};
			//===============================================================
			
			_data.Add(objectivesHelp);
			_data.Add(gamePlayHelp);
			_data.Add(playerHelp);
			_data.Add(miniHeroesHelp);
			_data.Add(helpersHelp);
			_data.Add(artifactsHelp);
			_data.Add(dungeonHelp);
			_data.Add(dailyQuestHelp);
			_data.Add(strategyHelp);
			_data.Add(weaponHelp);	
			_data.Add(potionHelp);
			
			// Reload only after the list is complete, so the scroller re-reads the count and the
			// sizes; cells appear in the order the topics were added.
			scroller.ReloadData();
			
		}

		public void HideHelp()
		{
			if(helpPanel != null)
			{
				helpPanel.SetActive(false);

				PopupManager.Instance.RemovePopup(this);
			}
		}

		/// <summary>
		/// IPopup entry point; closes the help the same way HideHelp does.
		/// </summary>
		public void OnHidePopup()
		{
			HideHelp();
		}

		#region implemented abstract members of IEnhancedScrollerDelegate
		
		/// <summary>
		/// Reports zero cells while the list does not exist yet.
		/// </summary>
		public int GetNumberOfCells (EnhancedScroller scroller)
		{
			if(_data != null) 
			{
				return _data.Count;
			} else {
				return 0;
			}

		}
		
		/// <summary>
		/// Height bands by text length: up to 150 characters gives 350, 151 to 250 gives 550, 251
		/// to 500 gives 850, 501 to 750 gives 1200, and anything longer gives 1600. A 300-character
		/// text gets 850.
		/// </summary>
		public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
		{
			float viewSize = 500f;
			
			// A null helpText throws inside this block, and the exception is swallowed, so the
			// default of 500 is returned.
			try
            {
				if (_data[dataIndex] != null)
				{
					
					if(_data[dataIndex].helpText.Length <= 150)
					{
                        viewSize = 350f;
                    }
				    else if(_data[dataIndex].helpText.Length > 150 && 
						_data[dataIndex].helpText.Length <= 250)
					{
                        viewSize = 550f;
                    }
				    else if(_data[dataIndex].helpText.Length > 250 && 
						_data[dataIndex].helpText.Length <= 500)
					{
                        viewSize = 850f;
                    }
				    else if(_data[dataIndex].helpText.Length > 500 && 
						_data[dataIndex].helpText.Length <= 750)
					{
                        viewSize = 1200f;
                    }
					else 
					{
                        viewSize = 1600f;
					}
				}

			} catch (System.Exception)
			{
				
			}
			
			return viewSize;
		}

		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			// The prefab must carry a HelpViewRow component; otherwise the cast yields null.
			HelpViewRow cellView = scroller.GetCellView(cellViewPrefab) as HelpViewRow;
			// Names the cell after its data row, so dataIndex 3 gives [Row_3].
			cellView.name = string.Format("[Row_{0}]", dataIndex);

			cellView.SetData(_data[dataIndex]);
			
			return cellView;
		}
		
		#endregion
	}
}
