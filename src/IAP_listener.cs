/*
 * Reacts to in-app purchase results by updating scene objects found by name under the main camera.
 * A gold purchase adds a fixed amount to the saved gold, plays the success panel and refreshes the
 * coin and hint counters. The lock product instead closes the lock dialogs and plays the thanks
 * animation. Failures play a failure or cannot-buy panel. Restores show either the thanks panel or
 * the not-bought-yet panel, depending on whether the lock is owned. The handlers hide the wait
 * overlay when they change the UI, and successful purchases and lock restores send a tracking
 * event.
 */
using UnityEngine;

public class IAP_listener : MonoBehaviour {

	/// <summary>
	/// The shop refreshes only on an "ok" status and only when a setting_head child exists under
	/// the main camera.
	/// </summary>
	void OnReady (string status) {
		if (status.Equals("ok")){
			if(Camera.main.transform.Find("setting_head") != null){
				Camera.main.transform.Find("main_menu").Find("shop").GetComponent<ShopButton>().UpdateShop();
			}
		}
	}

	void OnPurchased(string product_id){
		// The lock dialogs are touched only when the game manager holds buy_lock; the tracking
		// event is sent either way.
		if(product_id.Equals("blogic.lock")){
			if(Global.getInst.getGameManager().buy_lock != null){
				Camera.main.transform.Find("wait").gameObject.SetActive(false);
				Global.getInst.getGameManager().cant_buy.gameObject.SetActive(false);
				Global.getInst.getGameManager().buy_lock.gameObject.SetActive(false);
				Global.getInst.getGameManager().not_buy_yet.gameObject.SetActive(false);
				Global.getInst.getGameManager().maid_thx.GetComponent<tween>().ActiveBeforePlayIn();
			}
            TrackerController.GetTracker().SendEvent("buy_lock", "buy_lock");
        }
		else if(product_id.Equals("com.selderio.line.gold_t1")){
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			Camera.main.transform.Find("buy_success").GetComponent<tween>().ActiveBeforePlayIn();
			// Reads the current gold and saves the sum, for example 250 gold plus this tier's 1000
			// saves 1250.
			int temp_coin = Utils.getGameData().gold;
			// The -1 leaves the level as it is; only gold changes here.
			Utils.setGameData(-1, temp_coin + 1000);
			Camera.main.transform.Find("shop_data").Find("my_coin").Find("coin").GetComponent<CoinCount>().UpdateCoin();
			// The hint counter is refreshed only when main_ui and its maid child exist in the
			// current scene.
			if(Camera.main.transform.Find("main_ui") != null && Camera.main.transform.Find("main_ui").Find("head").Find("maid") != null){
				Camera.main.transform.Find("main_ui").Find("head").Find("maid").Find("hint").GetComponent<HintCount>().UpdateHintCount();
			}
            TrackerController.GetTracker().SendEvent("gold", "gold_t1");
        }
		else if(product_id.Equals("com.selderio.line.gold_t4")){
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			Camera.main.transform.Find("buy_success").GetComponent<tween>().ActiveBeforePlayIn();
			int temp_coin = Utils.getGameData().gold;
			// Same steps as the first tier with 4500 gold; the four gold tiers differ only in the
			// amount and the event label.
			Utils.setGameData(-1, temp_coin + 4500);
			Camera.main.transform.Find("shop_data").Find("my_coin").Find("coin").GetComponent<CoinCount>().UpdateCoin();
			if(Camera.main.transform.Find("main_ui") != null && Camera.main.transform.Find("main_ui").Find("head").Find("maid") != null){
				Camera.main.transform.Find("main_ui").Find("head").Find("maid").Find("hint").GetComponent<HintCount>().UpdateHintCount();
			}
            TrackerController.GetTracker().SendEvent("gold", "gold_t4");
        }
		else if(product_id.Equals("com.selderio.line.gold_t10")){
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			Camera.main.transform.Find("buy_success").GetComponent<tween>().ActiveBeforePlayIn();
			int temp_coin = Utils.getGameData().gold;
			Utils.setGameData(-1, temp_coin + 12500);
			Camera.main.transform.Find("shop_data").Find("my_coin").Find("coin").GetComponent<CoinCount>().UpdateCoin();
			if(Camera.main.transform.Find("main_ui") != null && Camera.main.transform.Find("main_ui").Find("head").Find("maid") != null){
				Camera.main.transform.Find("main_ui").Find("head").Find("maid").Find("hint").GetComponent<HintCount>().UpdateHintCount();
			}
            TrackerController.GetTracker().SendEvent("gold", "gold_t10");
        }
		else if(product_id.Equals("com.selderio.line.gold_t20")){
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			Camera.main.transform.Find("buy_success").GetComponent<tween>().ActiveBeforePlayIn();
			int temp_coin = Utils.getGameData().gold;
			Utils.setGameData(-1, temp_coin + 30000);
			Camera.main.transform.Find("shop_data").Find("my_coin").Find("coin").GetComponent<CoinCount>().UpdateCoin();
			if(Camera.main.transform.Find("main_ui") != null && Camera.main.transform.Find("main_ui").Find("head").Find("maid") != null){
				Camera.main.transform.Find("main_ui").Find("head").Find("maid").Find("hint").GetComponent<HintCount>().UpdateHintCount();
			}
            TrackerController.GetTracker().SendEvent("gold", "gold_t20");
        }
	}

	void OnPurchaseFailed(string product_id){
		if(product_id.Equals("blogic.lock")){
			// The cannot-buy panel plays only when the game manager holds it.
			if(Global.getInst.getGameManager().cant_buy != null){
				Global.getInst.getGameManager().buy_lock.gameObject.SetActive(false);
				Global.getInst.getGameManager().not_buy_yet.gameObject.SetActive(false);
				Global.getInst.getGameManager().cant_buy.GetComponent<tween>().ActiveBeforePlayIn();
			}
		}
		else if(product_id.Equals("com.selderio.line.gold_t1") || product_id.Equals("com.selderio.line.gold_t4") || product_id.Equals("com.selderio.line.gold_t10") || product_id.Equals("com.selderio.line.gold_t20")){
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			if(Camera.main.transform.Find("buy_fail") != null){
				Camera.main.transform.Find("buy_fail").GetComponent<tween>().ActiveBeforePlayIn();
			}
		}
		else{
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			if(Camera.main.transform.Find("buy_fail") != null){
				Camera.main.transform.Find("buy_fail").GetComponent<tween>().ActiveBeforePlayIn();
			}
		}
	}

	void OnRestored(string product_id){
		// product_id is ignored; the plugin is asked whether the lock is owned, so any restore
		// result leads to the same check.
		if(Global.getInst.getGameManager().buy_lock != null){
			if(Pritaza.IAP.instance.IsPurchased("blogic.lock")){
				Camera.main.transform.Find("wait").gameObject.SetActive(false);
				Global.getInst.getGameManager().cant_buy.gameObject.SetActive(false);
				Global.getInst.getGameManager().buy_lock.gameObject.SetActive(false);
				Global.getInst.getGameManager().not_buy_yet.gameObject.SetActive(false);
				Global.getInst.getGameManager().maid_thx.GetComponent<tween>().ActiveBeforePlayIn();
                TrackerController.GetTracker().SendEvent("restore_lock", "restore_lock");
            }
			else{
				Camera.main.transform.Find("wait").gameObject.SetActive(false);
				Global.getInst.getGameManager().cant_buy.gameObject.SetActive(false);
				Global.getInst.getGameManager().buy_lock.gameObject.SetActive(false);
				Global.getInst.getGameManager().not_buy_yet.GetComponent<tween>().ActiveBeforePlayIn();
			}
		}
	}

	void OnRestoreFailed(string product_id){
		// product_id is ignored; a failed restore ends on the same cannot-buy panel as a failed
		// lock purchase and also hides the wait overlay.
		if(Global.getInst.getGameManager().cant_buy != null){
			Camera.main.transform.Find("wait").gameObject.SetActive(false);
			Global.getInst.getGameManager().buy_lock.gameObject.SetActive(false);
			Global.getInst.getGameManager().not_buy_yet.gameObject.SetActive(false);
			Global.getInst.getGameManager().cant_buy.GetComponent<tween>().ActiveBeforePlayIn();
		}
	}
}
