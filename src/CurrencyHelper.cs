/*
 * Formats large currency amounts as short text with a letter suffix for each power of 1000, and
 * can cut an amount down to its leading group of three digits. The first instance to wake is kept
 * in the static field, and the suffix list is built in Awake, so ConvertCurrency needs Awake to
 * have run first. Convert and Redondear connect both methods to a pair of UI Text fields: one for
 * entering a number and one for showing the result.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using com.garlator.model.player;

namespace com.garlator{
	
	public class CurrencyHelper : MonoBehaviour {

		public static CurrencyHelper instance;

		//Index 0 is for showing double numbers. ej 1.20
		List<string> currencyUnits;

		public Text textConverted;
		public Text textToConvert;

		// Use this for initialization
		void Awake () {

			// The first instance to wake becomes the shared one, and any later one removes its
			// whole GameObject.
			if (instance == null) {
				instance = this;
			}
			else if (instance != this) {
				Destroy (gameObject);
			}

		

			InitUnits ();
		}


		void InitUnits(){

			currencyUnits = new List<string> ();

			currencyUnits.Add(String.Empty);

			currencyUnits.Add ("k");
			currencyUnits.Add ("m"); 
			currencyUnits.Add ("b");
			currencyUnits.Add ("t");

			currencyUnits.Add ("aa");
			currencyUnits.Add ("bb");
			currencyUnits.Add ("cc");

			currencyUnits.Add ("dd");
			currencyUnits.Add ("ee");
			currencyUnits.Add ("ff");

			currencyUnits.Add ("gg");
			currencyUnits.Add ("hh");
			currencyUnits.Add ("ii");

			currencyUnits.Add ("jj");
			currencyUnits.Add ("kk");
			currencyUnits.Add ("ll");

			currencyUnits.Add ("mm");
			currencyUnits.Add ("nn");
			currencyUnits.Add ("oo");

			currencyUnits.Add ("pp");
			currencyUnits.Add ("qq");
			currencyUnits.Add ("rr");

			currencyUnits.Add ("ss");
			currencyUnits.Add ("tt");
			currencyUnits.Add ("uu");

			currencyUnits.Add ("vv");
			currencyUnits.Add ("ww");
			currencyUnits.Add ("xx");

			currencyUnits.Add ("yy");
			currencyUnits.Add ("zz");
			currencyUnits.Add ("aaa");

			currencyUnits.Add ("bbb");
			currencyUnits.Add ("ccc");
			currencyUnits.Add ("ddd");

			currencyUnits.Add ("eee");
			currencyUnits.Add ("fff");
			currencyUnits.Add ("ggg");

			currencyUnits.Add ("hhh");
			currencyUnits.Add ("iii");
			currencyUnits.Add ("jjj");

			currencyUnits.Add ("kkk");
			currencyUnits.Add ("lll");
			currencyUnits.Add ("mmm");

			currencyUnits.Add ("nnn");
			currencyUnits.Add ("ooo");
			currencyUnits.Add ("ppp");

			currencyUnits.Add ("qqq");
			currencyUnits.Add ("rrr");
			currencyUnits.Add ("sss");

			currencyUnits.Add ("ttt");
			currencyUnits.Add ("uuu");
			currencyUnits.Add ("vvv");

			currencyUnits.Add ("www");
			currencyUnits.Add ("xxx");
			currencyUnits.Add ("yyy");

			currencyUnits.Add ("zzz");
			currencyUnits.Add ("aaaa");
			currencyUnits.Add ("bbbb");

			currencyUnits.Add ("cccc");
			currencyUnits.Add ("dddd");
			currencyUnits.Add ("eeee");

			currencyUnits.Add ("ffff");
			currencyUnits.Add ("gggg");
			currencyUnits.Add ("hhhh");

			currencyUnits.Add ("iiii");
			currencyUnits.Add ("jjjj");
			currencyUnits.Add ("kkkk");

			currencyUnits.Add ("llll");
			currencyUnits.Add ("mmmm");
			currencyUnits.Add ("nnnn");

			currencyUnits.Add ("oooo");
			currencyUnits.Add ("pppp");
			currencyUnits.Add ("qqqq");

			currencyUnits.Add ("rrrr");
			currencyUnits.Add ("ssss");
			currencyUnits.Add ("tttt");

			currencyUnits.Add ("uuuu");
			currencyUnits.Add ("vvvv");
			currencyUnits.Add ("wwww");

			currencyUnits.Add ("xxxx");
			currencyUnits.Add ("yyyy");
			currencyUnits.Add ("zzzz");

			currencyUnits.Add ("aaaaa");
			currencyUnits.Add ("bbbbb");
			currencyUnits.Add ("ccccc");

			currencyUnits.Add ("ddddd");
			currencyUnits.Add ("eeeee");
			currencyUnits.Add ("fffff");

			currencyUnits.Add ("ggggg");
			currencyUnits.Add ("hhhhh");
			currencyUnits.Add ("iiiii");

			currencyUnits.Add ("jjjjj");
			currencyUnits.Add ("kkkkk");
			currencyUnits.Add ("lllll");

			currencyUnits.Add ("mmmmm");
			currencyUnits.Add ("nnnnn");
			currencyUnits.Add ("ooooo");

			currencyUnits.Add ("ppppp");
			currencyUnits.Add ("qqqqq");
			currencyUnits.Add ("rrrrr");

			currencyUnits.Add ("sssss");
			currencyUnits.Add ("ttttt");
			currencyUnits.Add ("uuuuu");

			currencyUnits.Add ("vvvvv");
			currencyUnits.Add ("wwwww");
			currencyUnits.Add ("xxxxx");

			currencyUnits.Add ("yyyyy");
			currencyUnits.Add ("zzzzz");
		}


		/// <summary>
		/// Worked example: 1234567 is divided twice to 1.234567, so index 2 gives "1.23m". With
		/// showDecimals false, the "0.##" format drops trailing zeros, so 1500 gives "1.5k" rather
		/// than "1.50k". Both formats use the current culture's decimal separator.
		/// </summary>
		public string ConvertCurrency(double value,bool showDecimals = true){

			// Zero and negative amounts all show as "0" before any scaling.
			if (value <= 0) {
				return "0"; 
			}	


			// Amounts at or above the player's cap show the word "max" instead of a number.
			if (value >= Player.PLAYER_CURRENCY_MAX_VALUE) {
				return "max";
			}

			int unitsCount = 0;
			while (value >= 1000) {
				value *= 0.001;
				unitsCount++;
			}

			if (showDecimals) {
				return string.Format("{0:F2}{1}", value, currencyUnits[unitsCount]);
			} else {
				return string.Format("{0:0.##}{1}", value, currencyUnits[unitsCount]);
			}



		}


		/// <summary>
		/// Keeps only the whole part of the leading three-digit group and scales it back up. For
		/// example, 1234567 becomes 1.234567 after two divisions, floors to 1, and returns 1000000.
		/// Values under 1000 are just floored, so 999.7 gives 999.
		/// </summary>
		public double Round(double value){


			int unitsCount = 0;
			while (value >= 1000) {
				value *= 0.001;
				unitsCount++;
			}
				
			value = Math.Floor(value);

			while (unitsCount > 0) {
				value *= 1000;
				unitsCount--;
			}
		
			return value;

		}



		/// <summary>
		/// Reads the input field with double.Parse, which throws on text that is not a number in
		/// the current culture, and shows the result with two decimals.
		/// </summary>
		public void Convert(){
			textConverted.text = ConvertCurrency (double.Parse (textToConvert.text),true);
		}

		/// <summary>
		/// Uses the same input path as Convert, but shows the Round result as a plain number.
		/// </summary>
		public void Redondear(){
			double roundValue = Round(double.Parse (textToConvert.text));
			textConverted.text = roundValue.ToString();


		}

	}
}
