using UnityEngine;

namespace com.garlator.model.currency
{
    /// <summary>
    /// Pooled pickup. It drops from the spawn point to a spot nearby, lies there for idleTime and
    /// then flies to its bag. A tap while it lies there credits it at once (Clicked) and sends it
    /// to the bag; recollecting sends it without credit. The subclass credits an unclicked pickup
    /// when it reaches the bag (OnTriggerEnter with the bag's tag).
    /// </summary>
    public abstract class Currency : MonoBehaviour
    {
        private enum CurrencyState
        {
            WAITING,
            DROPPING,
            IDLE,
            GOING_TO_THE_BAG
        }

        /// <summary>
        /// How far from the spawn point, sideways and down, the pickup lands.
        /// </summary>
        private const float dropRadius = 1.5f;
        private const float dropTime = 0.4f;
        /// <summary>
        /// Seconds on the ground before it flies to the bag by itself.
        /// </summary>
        private const float idleTime = 2f;
        /// <summary>
        /// Units per second on the way to the bag.
        /// </summary>
        private const float speed = 12f;

        /// <summary>
        /// Pools that do not set a value (diamonds, amulets, platinum coins) count each pickup as 1.
        /// </summary>
        private double currencyValue = 1;
        private bool clicked;
        private bool showText = true;
        private Transform currencyTarget;
        private CurrencyState state;
        private Vector3 dropFrom;
        private Vector3 dropTo;
        private float stateTime;

        public abstract void AddCurrency();

        public abstract void DoEffects();

        public abstract void SprayText();

        /// <summary>
        /// Called once by the pool when the pickup is created.
        /// </summary>
        public void Init()
        {
            ResetCurrency();
        }

        /// <summary>
        /// Leaves the pickup waiting for its next drop, neither clicked nor moving.
        /// </summary>
        public void ResetCurrency()
        {
            clicked = false;
            stateTime = 0;
            state = CurrencyState.WAITING;
        }

        public void SetCurrencyTarget(Transform bag)
        {
            currencyTarget = bag;
        }

        /// <summary>
        /// Starts the drop at the given position; the landing spot is picked at random below and
        /// beside it.
        /// </summary>
        public void DropCurrency(Vector3 from)
        {
            clicked = false;
            dropFrom = from;
            dropTo = from + new Vector3(Random.Range(-dropRadius, dropRadius), -Random.Range(0f, dropRadius), 0f);
            this.transform.position = from;
            stateTime = 0;
            state = CurrencyState.DROPPING;
        }

        /// <summary>
        /// True while it lies (or is still dropping) where it fell, not yet heading to the bag.
        /// </summary>
        public bool IsIdle()
        {
            return state == CurrencyState.DROPPING || state == CurrencyState.IDLE;
        }

        public bool IsGoingToTheBag()
        {
            return state == CurrencyState.GOING_TO_THE_BAG;
        }

        /// <summary>
        /// Sends the pickup to its bag, where the subclass credits it.
        /// </summary>
        public void RecollectCurrency()
        {
            GoToTheBag();
        }

        private void GoToTheBag()
        {
            stateTime = 0;
            state = CurrencyState.GOING_TO_THE_BAG;
        }

        void Update()
        {
            switch (state)
            {
                case CurrencyState.DROPPING:
                    stateTime += Time.deltaTime;
                    float t = Mathf.Clamp01(stateTime / dropTime);
                    this.transform.position = Vector3.Lerp(dropFrom, dropTo, t);
                    if (t >= 1f)
                    {
                        stateTime = 0;
                        state = CurrencyState.IDLE;
                    }
                    break;

                case CurrencyState.IDLE:
                    stateTime += Time.deltaTime;
                    if (stateTime >= idleTime)
                    {
                        GoToTheBag();
                    }
                    break;

                case CurrencyState.GOING_TO_THE_BAG:
                    MoveToTheBag();
                    break;
            }
        }

        private void MoveToTheBag()
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, currencyTarget.position, speed * Time.deltaTime);
        }

        /// <summary>
        /// A tap on a pickup that lies on the ground credits it at once; it then flies to the bag,
        /// which only takes it back.
        /// </summary>
        void OnMouseDown()
        {
            if (!IsIdle() || clicked)
            {
                return;
            }

            clicked = true;
            AddCurrency();
            DoEffects();
            if (showText)
            {
                SprayText();
            }

            GoToTheBag();
        }

        public double CurrencyValue
        {
            get
            {
                return currencyValue;
            }
            set
            {
                currencyValue = value;
            }
        }

        /// <summary>
        /// True once a tap has credited the pickup, so reaching the bag adds nothing more.
        /// </summary>
        public bool Clicked
        {
            get
            {
                return clicked;
            }
        }

        public bool ShowText
        {
            set
            {
                showText = value;
            }
        }
    }
}
