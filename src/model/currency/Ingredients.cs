/*
 * A pickup carrying a list of ingredient-and-count pairs, which the sprayer sets through
 * IngredientList. When it reaches a trigger tagged "IngredientBag" while heading to the bag and
 * not clicked, AddCurrency hands each pair to the ingredient manager and the amulet sound plays.
 * In either case the pickup then deactivates.
 */
using System;
using System.Collections.Generic;

using com.garlator.clicker.model.craft.potion.ingredient;

namespace com.garlator.model.currency
{
    public class Ingredients : Currency
    {
        List<IngredientPair> ingredientList;

        public override void AddCurrency()
        {
            if (ingredientList != null && ingredientList.Count > 0)
            {

                for (int i = 0; i < ingredientList.Count; i++)
                {

                    // Null entries are skipped, and any exception from a single AddIngredient call
                    // is swallowed so the remaining pairs are still added.
                    if (ingredientList[i] != null)
                    {
                        try
                        {
                            manager.ingredient.IngredientManager.Instance.AddIngredient(ingredientList[i].Ingredient, ingredientList[i].Count);
                        }
                        catch (Exception)
                        {

                        }
                    }

                }


            }
        }

        public override void DoEffects()
        {

        }

        public override void SprayText()
        {

        }

        void OnTriggerEnter(UnityEngine.Collider other)
        {

            UnityEngine.GameObject other_object;
            other_object = other.gameObject;

            if (other_object.CompareTag("IngredientBag"))
            {



                if (IsGoingToTheBag() == false)
                {
                    return;
                }

                // With Clicked set, no ingredients are added here, though the pickup still
                // deactivates.
                if (Clicked == false)
                {
                    AddCurrency();
                    SoundManager.instance.PlayAmuletSFX();
                }



                this.gameObject.SetActive(false);

            }

        }


        public List<IngredientPair> IngredientList
        {
            get
            {
                return ingredientList;
            }
            set
            {
                ingredientList = value;
            }
        }


    }


}
