/*
 * Plain data record for one bank item: id, title and description texts, price value, reward, two
 * reward factors and one purchase id for each of three stores. Serializable with public fields so
 * a serializer can store and restore it. A wrapping component reads and writes these fields
 * through its properties.
 */
using System;

namespace com.garlator.model.shop.bank
{
	[Serializable]
	public class BankItemModel
	{
		public int bankItemID;
		public string bankItemTitle;
		public string bankItemDescription;
		public string bankItemSubDescription;
		public double bankItemValue;
		public double bankItemReward;
		public double bankItemFactorReward;
		/// <summary>
		/// Multiplier on the reward as (1 + factor) in the reward calculation; 0 means no bonus.
		/// </summary>
		public double currentBankDiamondFactor;
		public string googleplayStoreIAPID;
		public string appleStoreIAPID;
		public string winrtStoreIAPID;

		/// <summary>
		/// Leaves numbers at 0 and strings null, for deserializers that need a parameterless
		/// constructor.
		/// </summary>
		public BankItemModel() { }
		public BankItemModel(int bankItemID, string bankItemTitle, string bankItemDescription, string bankItemSubDescription, double bankItemValue, double bankItemReward, double bankItemFactorReward, double currentRewardFactor, string googleplayStoreIAPID, string appleStoreIAPID, string winrtStoreIAPID)
		{
			this.bankItemID = bankItemID;
			this.bankItemTitle = bankItemTitle;
			this.bankItemDescription = bankItemDescription;
			this.bankItemSubDescription = bankItemSubDescription;
			this.bankItemValue = bankItemValue;
			this.bankItemReward = bankItemReward;
			this.bankItemFactorReward = bankItemFactorReward;
			// The parameter named currentRewardFactor fills this field; it comes after
			// bankItemFactorReward, so swapping the two arguments compiles silently.
			this.currentBankDiamondFactor = currentRewardFactor;
			this.googleplayStoreIAPID = googleplayStoreIAPID;
			this.appleStoreIAPID = appleStoreIAPID;
			this.winrtStoreIAPID = winrtStoreIAPID;
		}

		/// Crea una copia del BankItemModel pasado por parametro.
		public BankItemModel(BankItemModel other)
		{
			// Field-by-field copy; every field is a value or an immutable string, so the copy
			// shares nothing mutable with the source, which must not be null.
			this.bankItemID = other.bankItemID;
			this.bankItemTitle = other.bankItemTitle;
			this.bankItemDescription = other.bankItemDescription;
			this.bankItemSubDescription = other.bankItemSubDescription;
			this.bankItemValue = other.bankItemValue;
			this.bankItemReward = other.bankItemReward;
			this.bankItemFactorReward = other.bankItemFactorReward;
			this.currentBankDiamondFactor = other.currentBankDiamondFactor;
			this.googleplayStoreIAPID = other.googleplayStoreIAPID;
			this.appleStoreIAPID = other.appleStoreIAPID;
			this.winrtStoreIAPID = other.winrtStoreIAPID;
		}
	}
}
