/*
 * Runs a popup that lists currency unit help text, one line per row, in an EnhancedScroller. Start
 * wires this object in as the scroller's delegate, creates the list and hides the panel.
 * ShowUnitsDataPanel builds the rows only the first time after Init, then shows the panel and
 * registers it with PopupManager. Hiding unregisters it, and OnHidePopup lets the manager close
 * it.
 */
using com.garlator.billing;
using com.garlator.clicker.ui.panel.units;
using com.garlator.model.currency;
using com.garlator.model.stage;
using com.garlator.model.tracking;
using com.garlator.ui;
using com.garlator.util.languaje;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace com.garlator
{
    public class GameUnitsHUD : MonoBehaviour, IEnhancedScrollerDelegate, IPopup
    {
        #region ATTRIBUTES

        public GameObject gameUnitsDataPanel;
        public Text gameUnitsLabel;
        public Text currencyUnitsText;

        /// <summary>
        /// Set after the first LoadData so that later opens reuse the rows; Init clears it.
        /// </summary>
        bool textLoaded = false;

        SmallList<UnitData> _data;

        public float cellViewSize;
        public EnhancedScroller scroller;
        public EnhancedScrollerCellView cellViewPrefab;

        #endregion

        private void Start()
        {
            scroller.Delegate = this;
            _data = new SmallList<UnitData>();
            HideUnitsDataPanel();
        }

        public void Init()
        {
            // Clears the flag so the next Show runs LoadData again. LoadData clears _data before
            // adding the rows.
            textLoaded = false;
        }

        public void ShowUnitsDataPanel()
        {
            if (gameUnitsDataPanel != null)
            {
                // Rows are loaded only when the panel object exists and the flag is clear.
                if (!textLoaded) { LoadData(); textLoaded = true; }
                gameUnitsDataPanel.SetActive(true);
                PopupManager.Instance.AddPopup(this);
            }
        }

        public void HideUnitsDataPanel()
        {
            if (gameUnitsDataPanel != null)
            {
                gameUnitsDataPanel.SetActive(false);
                PopupManager.Instance.RemovePopup(this);
            }
        }

        public void OnHidePopup()
        {
            HideUnitsDataPanel();
        }

        #region IEnhancedScrollerDelegate

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (_data != null)
            {
                return _data.Count;
            }
            return 0;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // A zero or negative cellViewSize falls back to 75 units per row.
            if (cellViewSize > 0)
            {
                return cellViewSize;
            }
            else
            {
                return 75.0f;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The scroller recycles views made from the prefab; the row is named after its data
            // index and filled from _data.
            UnitViewRow cellView = scroller.GetCellView(cellViewPrefab) as UnitViewRow;
            cellView.name = "[Row_" + dataIndex + "]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }

        #endregion

        #region DATA

        private void LoadData()
        {
            // Each newline starts a new row, so text with two newlines yields three rows, and
            // empty text yields one empty row.
            string[] helpArray = LanguajeManager.Instance.GetCurrencyUnitsHelp().Split('\n');
            if (_data == null)
            {
                _data = new SmallList<UnitData>();
            }
            _data.Clear();
            
            if(helpArray != null && helpArray.Length > 0)
            {
                int length = helpArray.Length;
                for (int i = 0; i < length; ++i)
                {
                    _data.Add(new UnitData() { dataText = helpArray[i], dataSpritePath = string.Empty });
                }
            }
            else
            {
                _data.Add(new UnitData() { dataText = "no data available", dataSpritePath = string.Empty });
            }

            // Makes the scroller ask again for the row count and the cell views.
            scroller.ReloadData();
        }

        #endregion
    }
}
