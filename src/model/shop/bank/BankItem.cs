/*
 * A scene object that wraps one serializable BankItemModel and exposes its fields as properties.
 * Each getter reads the wrapped model and each setter writes to it, so a model must be assigned
 * through the BankItemModel property before any other property, GetBankItemRewardWithFactor or
 * ToString is used; otherwise they throw a NullReferenceException. GetBankItemRewardWithFactor
 * uses two of those fields to compute the reward actually granted.
 */
using com.garlator.model.game;
using UnityEngine;

namespace com.garlator.model.shop.bank
{
	public class BankItem : GameEntity
	{
		/// <summary>
		/// Backing store for every data property; because it is a class reference, setters here
		/// change the same model object that any other holder of this reference sees.
		/// </summary>
		private BankItemModel bankItemModel;
		public Sprite bankItemSprite;

		void Update()
		{
		}

		public int BankItemID
		{
			get
			{
				return bankItemModel.bankItemID;
			}
			set
			{
				bankItemModel.bankItemID = value;
			}
		}

		public string BankItemTitle
		{
			get
			{
				return bankItemModel.bankItemTitle;
			}
			set
			{
				bankItemModel.bankItemTitle = value;
			}
		}

		/// <summary>
		/// Read-only, unlike its neighbours; the description can only change through the model
		/// itself.
		/// </summary>
		public string BankItemDescription
		{
			get
			{
				return bankItemModel.bankItemDescription;
			}
		}

		public string BankItemSubDescription
		{
			get
			{
				return bankItemModel.bankItemSubDescription;
			}
			set
			{
				bankItemModel.bankItemSubDescription = value;
			}
		}

		public double BankItemValue
		{
			get
			{
				return bankItemModel.bankItemValue;
			}
			set
			{
				bankItemModel.bankItemValue = value;
			}
		}

		public double BankItemReward
		{
			get
			{
				return bankItemModel.bankItemReward;
			}
			set
			{
				bankItemModel.bankItemReward = value;
			}
		}

		public double BankItemFactorReward
		{
			get
			{
				return bankItemModel.bankItemFactorReward;
			}
			set
			{
				bankItemModel.bankItemFactorReward = value;
			}
		}

		public string GoogleplayStoreIAPID
		{
			get
			{
				return bankItemModel.googleplayStoreIAPID;
			}
			set
			{
				bankItemModel.googleplayStoreIAPID = value;
			}
		}

		public string AppleStoreIAPID
		{
			get
			{
				return bankItemModel.appleStoreIAPID;
			}
			set
			{
				bankItemModel.appleStoreIAPID = value;
			}
		}

		public string WinrtStoreIAPID
		{
			get
			{
				return bankItemModel.winrtStoreIAPID;
			}
			set
			{
				bankItemModel.winrtStoreIAPID = value;
			}
		}

		public double CurrentBankDiamondFactor
		{
			get
			{
				return bankItemModel.currentBankDiamondFactor;
			}
			set
			{
				bankItemModel.currentBankDiamondFactor = value;
			}
		}

		public BankItemModel BankItemModel
		{
			get
			{
				return bankItemModel;
			}
			set
			{
				this.bankItemModel = value;
			}
		}

		/// <summary>
		/// Scales the base reward by one plus the current diamond factor: a reward of 100 with
		/// factor 0.25 gives 125, and factor 0 returns the reward unchanged.
		/// </summary>
		public double GetBankItemRewardWithFactor()
		{
			return BankItemReward * (1 + CurrentBankDiamondFactor);
		}

		/// <summary>
		/// Reads through the properties, so it too needs an assigned model.
		/// </summary>
		public override string ToString()
		{
			return string.Format("[BankItem: BankItemID={0}, BankItemTitle={1}, BankItemDescription={2}, BankItemSubDescription={3}, BankItemValue={4}, BankItemReward={5}, BankItemFactorReward={6}, CurrentBankDiamondFactor={7}, GoogleplayStoreIAPID={8}, AppleStoreIAPID={9}, WinrtStoreIAPID={10}]", BankItemID, BankItemTitle, BankItemDescription, BankItemSubDescription, BankItemValue, BankItemReward, BankItemFactorReward, CurrentBankDiamondFactor, GoogleplayStoreIAPID, AppleStoreIAPID, WinrtStoreIAPID);
		}
	}
}
