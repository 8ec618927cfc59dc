/*
 * Drops collectible pickups from object pools at a spawn point and sends each one toward its
 * matching bag. Each of the five kinds (coins, diamonds, amulets, platinum coins and ingredient
 * bundles) has a pool and a bag assigned in the Inspector. Init must run before any spawning so
 * pools and bags are ready, and it skips any that are unassigned. Every spawn takes a pooled
 * object, gives it the bag's transform as its target, activates it and calls DropCurrency from the
 * spawn point. A pause flag, toggled by the IPausable methods, makes each spawn call return
 * without effect.
 */
using System.Collections.Generic;

using UnityEngine;

using com.garlator.model.controller.tap;
using com.garlator.model.currency;
using com.garlator.model.currency.bag;
using com.garlator.clicker.model.craft.potion.ingredient;

namespace com.garlator
{
    public class CurrencySprayer : MonoBehaviour , ITapControl, IPausable
    {


        public CurrencyPooler coinPool;
        public CurrencyPooler diamondPool;
        public CurrencyPooler amuletPool;
        public CurrencyPooler platinumCoinPool;
        public CurrencyPooler ingredientPool;




        public CoinBag coinBag;
        public DiamondBag diamondBag;
        public AmuletBag amuletBag;
        public PlatinumCoinBag platinumCoinBag;
        public IngredientBag ingredientBag;

        public GameObject currencySpawnPoint;


        /// <summary>
        /// Set by OnPauseGame and cleared by OnResumeGame or Start; while it is true, every spawn
        /// method returns at once.
        /// </summary>
        bool paused;



        // Use this for initialization
        void Start()
        {
            paused = false;
        }

        /// <summary>
        /// Pools are set up before bags, and any pool or bag left unassigned is skipped.
        /// </summary>
        public void Init()
        {

            InitPool(coinPool);
            InitPool(diamondPool);
            InitPool(amuletPool);
            InitPool(platinumCoinPool);
            InitPool(ingredientPool);


            InitCurrencyBag(diamondBag);
            InitCurrencyBag(amuletBag);
            InitCurrencyBag(coinBag);
            InitCurrencyBag(platinumCoinBag);
            InitCurrencyBag(ingredientBag);
        }


        void InitPool(CurrencyPooler thePool)
        {
            if (thePool != null)
            {
                thePool.Init();
            }
        }

        void InitCurrencyBag(CurrencyBag aBag)
        {
            if (aBag != null)
            {
                aBag.Init();
            }

        }


        /// <summary>
        /// Chooses between one merged coin and many single coins, depending on how much of the pool
        /// is already active.
        /// </summary>
        public void SpawnCoins(int numCoins, double coinValue)
        {

            if (paused == true)
            {
                return;
            }

            Currency coinScript = null;

            // When at least half the pool is already active, a single coin carries the whole
            // amount. For example, with a pool of 20, 10 active, numCoins 5 and coinValue 3, one
            // coin worth 15 is dropped.
            if (coinPool.ActiveCount >= coinPool.GetPoolCount() * 0.5)
            {
                coinScript = coinPool.GetPooledObject();
                if (coinScript != null)
                {
                    // A coinValue below 1 sets this coin to 1, whatever numCoins is.
                    if (coinValue < 1)
                    {
                        coinScript.CurrencyValue = 1;
                    }
                    else
                    {
                        coinScript.CurrencyValue = coinValue * numCoins;
                    }

                    ActivateCoin(coinScript);
                }

            }
            else
            {

                // Otherwise one coin is dropped per numCoins, each worth coinValue, or 1 if that
                // is below 1. With 4 of 20 active, the same call drops 5 coins worth 3 each.
                for (int i = 0; i < numCoins; i++)
                {

                    // When the pool returns null, no coin is made on this pass, so fewer than
                    // numCoins may appear.
                    coinScript = coinPool.GetPooledObject();
                    if (coinScript != null)
                    {
                        if (coinValue < 1)
                        {
                            coinScript.CurrencyValue = 1;
                        }
                        else
                        {
                            coinScript.CurrencyValue = coinValue;
                        }

                        ActivateCoin(coinScript);

                    }

                }
            }

        }

        /// <summary>
        /// These are the launch steps for coins; the other spawn methods repeat the same three
        /// steps with their own bag.
        /// </summary>
        void ActivateCoin(Currency currencyScript)
        {
            currencyScript.SetCurrencyTarget(coinBag.transform);
            currencyScript.gameObject.SetActive(true);
            currencyScript.DropCurrency(currencySpawnPoint.transform.position);
        }


        public void SpawnDiamonds(int diamonCount)
        {
            if (paused == true)
            {
                return;
            }

            // Spawns one pooled diamond per count, and a null from the pool skips that one.
            for (int i = 0; i < diamonCount; i++)
            {

                Currency diamond = diamondPool.GetPooledObject();
                if (diamond != null)
                {
                    diamond.SetCurrencyTarget(diamondBag.transform);
                    diamond.gameObject.SetActive(true);
                    diamond.DropCurrency(currencySpawnPoint.transform.position);
                }
            }

        }


        public void SpawnAmulets(int amuletCount)
        {
            if (paused == true)
            {
                return;
            }

            for (int i = 0; i < amuletCount; i++)
            {

                Currency amulet = amuletPool.GetPooledObject();
                if (amulet != null)
                {
                    amulet.SetCurrencyTarget(amuletBag.transform);
                    amulet.gameObject.SetActive(true);
                    amulet.DropCurrency(currencySpawnPoint.transform.position);
                }

            }

        }


        public void SpawnPlatinumCoins(int coinCount)
        {

            if (paused == true)
            {
                return;
            }

            for (int i = 0; i < coinCount; i++)
            {

                Currency platinumCoin = platinumCoinPool.GetPooledObject();
                if (platinumCoin != null)
                {
                    platinumCoin.SetCurrencyTarget(platinumCoinBag.transform);
                    platinumCoin.gameObject.SetActive(true);
                    platinumCoin.DropCurrency(currencySpawnPoint.transform.position);
                }
            }
        }


        /// <summary>
        /// Drops a single bundle holding the whole ingredient list; a null or empty list drops
        /// nothing.
        /// </summary>
        public void SpawnIngredientsBag(List<IngredientPair> theIngredients)
        {
            if (paused == true)
            {
                return;
            }


            if (theIngredients != null && theIngredients.Count > 0)
            {

                // The explicit cast throws InvalidCastException if the ingredient pool hands back
                // a Currency of another type.
                model.currency.Ingredients theBag = (model.currency.Ingredients)ingredientPool.GetPooledObject();
                if (theBag != null)
                {
                    theBag.SetCurrencyTarget(ingredientBag.transform);
                    theBag.IngredientList = theIngredients;
                    theBag.ShowText = false;
                    theBag.gameObject.SetActive(true);
                    theBag.DropCurrency(currencySpawnPoint.transform.position);
                }
            }


        }



        /// <summary>
        /// Drops coinCount coins worth 1 each, going through the same pause check and half-pool
        /// rule as SpawnCoins.
        /// </summary>
        public void SprayCoinsForTest(int coinCount)
        {
            SpawnCoins(coinCount, 1);
        }


        /// <summary>
        /// Calls RestartPool on each assigned pool.
        /// </summary>
        public void RestartCurrencySprayer()
        {
            RestartPool(coinPool);
            RestartPool(diamondPool);
            RestartPool(amuletPool);
            RestartPool(platinumCoinPool);
            RestartPool(ingredientPool);

        }

        void RestartPool(CurrencyPooler thePool)
        {
            if (thePool != null)
            {
                thePool.RestartPool();
            }
        }


        #region Pause methods

        public void OnPauseGame()
        {
            paused = true;
        }

        public void OnResumeGame()
        {
            paused = false;
        }

        /// <summary>
        /// Asks every assigned pool to recollect its currencies.
        /// </summary>
        void RecollectCurrencies()
        {
            Recollect(coinPool);
            Recollect(diamondPool);
            Recollect(amuletPool);
            Recollect(platinumCoinPool);
            Recollect(ingredientPool);
        }

        void Recollect(CurrencyPooler thePool)
        {
            if (thePool != null)
            {
                thePool.RecollectCurrencies();
            }
        }

        #endregion


        #region ITap implementation

        /// <summary>
        /// The ITapControl members are empty, so this class takes no action on taps, swipes or
        /// finger events.
        /// </summary>
        public void OnTap()
        {

        }

        public void OnTap(Vector3 tapPosition)
        {

        }

        public void OnTapOverCurrency()
        {

        }

        public void OnSwipe(Vector3 fingerPosition)
        {

        }

        public void OnFingerDown()
        {

        }

        public void OnFingerUp()
        {

        }

        #endregion

    }

}
