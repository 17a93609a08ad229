/*
 * Shows a news reward popup. SetUp fills the title and message from a LeaderBoardNewsBo, moves the
 * popup to tween position 0 and turns on at most one of four reward groups. OnOKPressed moves it
 * to position 1 and runs the callback SetUp stored once that tween ends.
 */
using UnityEngine;
using System;

public class RewardPopupHandler : MonoBehaviour {
    
    #region Serialized Variables
    
    [SerializeField]
    private Transform CashGoldGun;
    
    [SerializeField]
    private Transform CashGold;
    
    [SerializeField]
    private Transform Cash;
    
    [SerializeField]
    private Transform RP;
    
    [SerializeField]
    private TextMesh Title;
    
    [SerializeField]
    private TextMesh Message;
    
    #endregion
    
    #region Regular Variables
    
    /// <summary>
    /// Set by SetUp and invoked after the closing tween, so OnOKPressed needs SetUp to have run
    /// first.
    /// </summary>
    System.Action popUpClosed;
    
	#endregion

    #region Methods

    public void SetUp(LeaderBoardNewsBo news, System.Action onClose) {
        popUpClosed = onClose;
        
        GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);

        // Every group is hidden first so a reused popup never keeps the group from an earlier news
        // item.
        CashGoldGun.gameObject.SetActive(false);
        CashGold.gameObject.SetActive(false);
        Cash.gameObject.SetActive(false);
        RP.gameObject.SetActive(false);

        Title.text = news.newsTitle;
        Message.text = Constants.ResolveTextSize(news.news, 50);

        // Category 0 shows only title and message.
        if (news.newscategory == 0) {
            return;

        }

        // Order picks the group: category 3 first, then an item, then gold, then cash. E.g. itemid
        // 0, gold 0, cash 1500 shows only Cash, formatted by N0 as 1,500.
        if (news.newscategory == 3) {
            RP.gameObject.SetActive(true);
            // The RP group displays the news gold field.
            RP.Find("RP").GetComponent<TextMesh>().text = news.gold.ToString("N0");

        } else if (news.itemid > 0) {
            CashGoldGun.gameObject.SetActive(true);
            CashGoldGun.Find("Gold").GetComponent<TextMesh>().text = news.gold.ToString("N0");
            CashGoldGun.Find("Cash").GetComponent<TextMesh>().text = news.cash.ToString("N0");
            // A gun reward also marks the gun unlocked in the loaded gun list, indexed by itemid,
            // and through Constants.setIsGunUnLocked.
            SingeltonBase<LoadGunData>.Instance.GunDataList[news.itemid].isUnlocked = true;
            Constants.setIsGunUnLocked(news.itemid, true);

        } else if (news.gold > 0) {
            CashGold.gameObject.SetActive(true);
            CashGold.Find("Gold").GetComponent<TextMesh>().text = news.gold.ToString("N0");
            CashGold.Find("Cash").GetComponent<TextMesh>().text = news.cash.ToString("N0");

        } else if (news.cash > 0) {
            Cash.gameObject.SetActive(true);
            Cash.Find("Cash").GetComponent<TextMesh>().text = news.cash.ToString("N0");
        }
    }

    #endregion

    void OnOKPressed () {
        GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0, () =>
        {
            popUpClosed();
        });
    }
}
