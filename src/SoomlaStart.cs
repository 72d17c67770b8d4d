/*
 * Connects a Unity component to the Soomla store so that two purchasable player packs can be
 * bought and unlocked. Start subscribes to store events, then initializes Highway and the store.
 * When the store reports it is initialized, transactions are restored, and when the restore
 * finishes the pack balances are read to disable buy buttons and unlock packs through a
 * PackUnlocker on the same GameObject. The item ids, the pack indexes 0 and 1 and the two button
 * fields must stay matched across every method.
 */
using UnityEngine;
using Soomla.Store;
using Soomla.Highway;
using Soomla;
using UnityEngine.UI; 


    public class SoomlaStart : MonoBehaviour
    {
        #region Properties

        /// <summary>
        /// Made non-interactable once the first pack's balance is at least one, so it must be
        /// assigned before any balance check runs.
        /// </summary>
        public Button buttonFirstPack;
        public Button buttonSecondPack;



        #endregion

        #region Start/Restore/Init

        // Use this for initialization

        void Start()
        {

            // Handlers are attached before either Initialize call so that events raised during
            // initialization reach this component.
            StoreEvents.OnBillingNotSupported += OnBillingNotSupported;
            StoreEvents.OnBillingSupported += OnBillingSupported;
            StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;

            StoreEvents.OnItemPurchased += OnItemPurchased;

            StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;

            SoomlaHighway.Initialize();

            // Initialization leads to OnSoomlaStoreInitialized, which starts the
            // restore-then-check chain.
            SoomlaStore.Initialize(new MainClass.SoomlaController());

        }



        public void OnRestoreTransactionsStarted()
        {
        }

        /// <summary>
        /// The success flag is ignored, so balances are re-read even after a failed restore.
        /// </summary>
        public void OnRestoreTransactionsFinished(bool success)
        {
            checkPurchasedItems();
        }


        public void OnItemPurchased(PurchasableVirtualItem pvi, string payload)
        {
           
           
            Debug.LogError("OnItemPurchased: " + pvi.ItemId);


            // Ids matching neither case do nothing; the buttons are not disabled here, only in the
            // balance checks.
            switch (pvi.ItemId)
            {
                case "first_players_pack":
                    {
                        Debug.LogError("Unlocking first pack!");
                        // Needs a PackUnlocker on this same GameObject, looked up on every call.
                        gameObject.GetComponent<PackUnlocker>().UnlockPack(0);
                        break;
                    }
                case "second_players_pack":
                    {
                        Debug.LogError("Unlocking second pack!");
                        gameObject.GetComponent<PackUnlocker>().UnlockPack(1);
                        break;
                    }
            }

        }


        public void OnBillingNotSupported()
        {
            Debug.LogError("OnBillingNotSupported");
        }

        public void OnBillingSupported()
        {
            Debug.LogError("OnBillingSupported");
        }

        /// <summary>
        /// Balances are read both by item id and through Goods[0] and Goods[1], but only the by-id
        /// values decide unlocking; the indexed ones are only logged, and indexing needs at least
        /// two goods.
        /// </summary>
        public void checkPurchasedItems()
        {
            var test = StoreInfo.Goods;
            var test2 = StoreInfo.PurchasableItems;

            foreach (VirtualGood good in test)
            {
                
                Debug.LogError("VirtualGood: " +
                    good.Name +
                    " Description: " + good.Description + " PurchaseType: " +
                    good.PurchaseType);
                    
            }

            int bal = StoreInventory.GetItemBalance("first_players_pack");
            int bal2 = StoreInventory.GetItemBalance("second_players_pack");

            VirtualGood good1 = StoreInfo.Goods[0];
            int bal3 = good1.GetBalance();
                       

            VirtualGood good2 = StoreInfo.Goods[1];
            int bal4 = good2.GetBalance();

            Debug.LogError("StoreInventory: FirstPlayersPack Balance(" + bal + ")");
            Debug.LogError("StoreInventory: SecondPlayersPack Balance(" + bal2 + ")");

            Debug.LogError("StoreInfo: FirstPlayersPack Balance(" + bal3 + ")");
            Debug.LogError("StoreInfo: SecondPlayersPack Balance(" + bal4 + ")");

            // Example: a balance of 1 disables the first button and unlocks pack 0, while a
            // balance of 0 leaves both untouched.
            if (bal >=1)
            {
                buttonFirstPack.interactable = false;
                gameObject.GetComponent<PackUnlocker>().UnlockPack(0);
            }

            if (bal2 >= 1)
            {
                buttonSecondPack.interactable = false;
                gameObject.GetComponent<PackUnlocker>().UnlockPack(1);
            }

        }


        /// <summary>
        /// Does the same checks as checkPurchasedItems, but also asks for a restore when either
        /// pack is missing.
        /// </summary>
        public void checkPurchasedItemsAndRestore()
        {
            var test = StoreInfo.Goods;
            var test2 = StoreInfo.PurchasableItems;

            foreach (VirtualGood good in test)
            {
                
                Debug.LogError("VirtualGood: " +
                    good.Name +
                    " Description: " + good.Description + " PurchaseType: " +
                    good.PurchaseType);
                            
            }

            int bal = StoreInventory.GetItemBalance("first_players_pack");
            int bal2 = StoreInventory.GetItemBalance("second_players_pack");

            VirtualGood good1 = StoreInfo.Goods[0];
            int bal3 = good1.GetBalance();

            VirtualGood good2 = StoreInfo.Goods[1];
            int bal4 = good2.GetBalance();

            Debug.LogError("StoreInventory: FirstPlayersPack Balance(" + bal + ")");
            Debug.LogError("StoreInventory: SecondPlayersPack Balance(" + bal2 + ")");

            Debug.LogError("StoreInfo: FirstPlayersPack Balance(" + bal3 + ")");
            Debug.LogError("StoreInfo: SecondPlayersPack Balance(" + bal4 + ")");


            bool checkPack1 = false;
            bool checkPack2 = false;


            if (bal >= 1)
            {
                buttonFirstPack.interactable = false;
                gameObject.GetComponent<PackUnlocker>().UnlockPack(0);
                checkPack1 = true;
            }

            if (bal2 >= 1)
            {
                buttonSecondPack.interactable = false;
                gameObject.GetComponent<PackUnlocker>().UnlockPack(1);
                checkPack2 = true;
            }

            // Example: bal 1 and bal2 0 leave checkPack2 false, so a restore is requested. The
            // finished restore calls checkPurchasedItems rather than this method, so it does not
            // loop back here.
            if (!checkPack1 || !checkPack2)
            {
                Debug.LogError("Packets not detected, restauring DB...");
                SoomlaStore.RestoreTransactions();
            }


        }

      

        public void OnSoomlaStoreInitialized()
        {

            Debug.LogError("OnSoomlaStoreInitialized");

            // Every initialization triggers a restore, and its completion runs
            // checkPurchasedItems, so the buttons reflect owned packs at startup.
            SoomlaStore.RestoreTransactions();

        }



        #endregion




        #region Buy functions

        public void clickFirstPacket()
        {

            // Only starts the purchase; unlocking happens later in OnItemPurchased when the store
            // raises that event.
            StoreInventory.BuyItem("first_players_pack");
        }




        public void clickSecondPacket()
        {
            StoreInventory.BuyItem("second_players_pack");
        }



        #endregion



    }
