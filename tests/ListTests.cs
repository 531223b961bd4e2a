/*
 * Checks the paged list screens against records seeded straight into the server state. Each test
 * builds one list with App.Make, gives it six page labels with App.Pager and runs frames so the
 * list request can answer. It then checks the total page count, the row count, the first row's
 * texts and the visible labels while paging with the labels, down and up. The asserts expect ten
 * rows per page, newest first, and a block of up to six page labels.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The paged lists: fund details, ad income, referral earnings, team members and team earnings.
/// </summary>
[Collection("app")]
public class ListTests
{
    /// <summary>
    /// Only active labels are returned, in child order, so a final block of fewer pages yields
    /// fewer labels.
    /// </summary>
    static string[] Labels(Transform page)
    {
        return page.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Text>().text).ToArray();
    }

    static string RowMoney(Transform list, int row)
    {
        return list.GetChild(row).GetComponent<zijingipt>().money.text;
    }

    [Fact]
    public void Fund_details_page_through_more_than_six_pages()
    {
        ApiServer.User user = App.SignIn();
        // These are 75 records: even amounts are type 1 (ad income) and odd amounts are type 2
        // (referral income). Adding one withdrawal of 76 makes 76 rows, which gives 8 pages at ten
        // per page.
        for (int i = 1; i <= 75; i++)
        {
            App.State.AddFund(user, i % 2 == 0 ? "1" : "2", "0", i, 0);
        }
        App.State.AddFund(user, "0", "1", 76m, 0);
        App.NewScene();
        ZIJINGMINGXI list = App.Make<ZIJINGMINGXI>();
        App.Pager<zijingindex>(list.page, list.total);
        App.Run(0.3f);
        Assert.Equal("8", list.total.text);
        Assert.Equal(10, list.transform.childCount);
        zijingipt first = list.transform.GetChild(0).GetComponent<zijingipt>();
        // Newest first, so row 0 is the withdrawal, row 1 is 75 (odd, referral) and row 2 is 74
        // (even, ad income).
        Assert.Equal(("提现", "-76.00"), (first.IDname.text, first.money.text));
        Assert.Equal(("广告收益", "+74.00"), (list.transform.GetChild(2).GetComponent<zijingipt>().IDname.text, RowMoney(list.transform, 2)));
        Assert.Equal("推广收益", list.transform.GetChild(1).GetComponent<zijingipt>().IDname.text);
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Labels(list.page));

        // Page 6 starts at row 50, and row k holds amount 76 - k, so the first row is 26.
        list.page.Find("Text6").GetComponent<Button>().onClick.Invoke();
        App.Run(0.2f);
        Assert.Equal("+26.00", RowMoney(list.transform, 0));
        // Moving down from page 6 shows the next block, labels 7 and 8, with Text1 (page 7) in
        // red; page 7 starts at row 60, which is 16.
        list.down();
        App.Run(0.2f);
        Assert.Equal(new[] { "7", "8" }, Labels(list.page));
        Assert.Equal(Color.red, list.page.Find("Text1").GetComponent<Text>().color);
        Assert.Equal("+16.00", RowMoney(list.transform, 0));
        list.down();
        App.Run(0.2f);
        // Page 8 holds rows 70 to 75, which is 6 rows, and a further down on the last page stays
        // there.
        Assert.Equal(6, list.transform.childCount);
        list.down();
        App.Run(0.2f);
        Assert.Equal(6, list.transform.childCount);
        list.up();
        App.Run(0.2f);
        Assert.Equal("+16.00", RowMoney(list.transform, 0));
        // Moving up from page 7 crosses back into the first block, with label 6 marked red.
        list.up();
        App.Run(0.2f);
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Labels(list.page));
        Assert.Equal(Color.red, list.page.Find("Text6").GetComponent<Text>().color);
        Assert.Equal("+26.00", RowMoney(list.transform, 0));
    }

    [Fact]
    public void Ad_income_lists_the_ad_records()
    {
        ApiServer.User user = App.SignIn();
        for (int i = 1; i <= 12; i++)
        {
            App.State.AddFund(user, "1", "0", i, 0);
        }
        // The type 2 record is left out of the ad list, so only 12 rows remain: two pages, with 12
        // newest.
        App.State.AddFund(user, "2", "0", 99m, 0);
        App.NewScene();
        guanggaocontent list = App.Make<guanggaocontent>();
        App.Pager<indexbutton>(list.page, list.total);
        App.Run(0.3f);
        Assert.Equal("2", list.total.text);
        Assert.Equal(new[] { "1", "2" }, Labels(list.page));
        Assert.Equal(("广告收益", "+12.00"), (list.transform.GetChild(0).GetComponent<zijingipt>().IDname.text, RowMoney(list.transform, 0)));
        // The content height is expected to be 10 rows of 200 each.
        Assert.Equal(200 * 10, list.GetComponent<RectTransform>().sizeDelta.y);
        list.down();
        App.Run(0.2f);
        Assert.Equal(2, list.transform.childCount);
        // Page 2 holds the two oldest records, so it starts at 2.00.
        Assert.Equal("+2.00", RowMoney(list.transform, 0));
        list.up();
        App.Run(0.2f);
        Assert.Equal(10, list.transform.childCount);
    }

    [Fact]
    public void Referral_earnings_list_a_referred_users_ads()
    {
        ApiServer.User friend = App.SignIn();
        ApiServer.User referred = App.State.AddUser("referred" + friend.id, "pw", "13700000000", "", "", "0", friend.id);
        for (int i = 0; i < 11; i++)
        {
            // Eleven ad credits of 1.00 each, where the asserts expect the referrer to earn 0.10
            // per credit: 11 × 0.10 gives the 1.10 in the header and 11 rows over 2 pages.
            App.State.CreditAd(referred, 1m);
        }
        App.NewScene();
        // Opened from the personal centre, which keeps the user-info reply from changing scene.
        gerenzhongxin.isback = true;
        TUIGUANGCONTENT list = App.Make<TUIGUANGCONTENT>();
        App.Pager<TUIGUANGINDEX>(list.page, list.total);
        tuiguangipt header = App.Make<tuiguangipt>();
        App.Run(0.3f);
        Assert.Equal(friend.username, header.IDname.text);
        Assert.Equal("1.10", header.Money.text);
        Assert.Equal("2", list.total.text);
        Assert.Equal(10, list.transform.childCount);
        zijingipt row = list.transform.GetChild(0).GetComponent<zijingipt>();
        Assert.Equal(("推广收益", "+0.10"), (row.IDname.text, row.money.text));
        list.page.Find("Text2").GetComponent<Button>().onClick.Invoke();
        App.Run(0.2f);
        Assert.Equal(1, list.transform.childCount);

        // A fresh screen must reach page 2 through down as well as through its label.
        App.NewScene();
        list = App.Make<TUIGUANGCONTENT>();
        App.Pager<TUIGUANGINDEX>(list.page, list.total);
        App.Run(0.3f);
        list.down();
        App.Run(0.2f);
        Assert.Equal(1, list.transform.childCount);
    }

    [Fact]
    public void Team_members_list_the_referred_users()
    {
        ApiServer.User leader = App.SignIn();
        for (int i = 0; i < 11; i++)
        {
            // Eleven members give 2 pages. The assertions take the ids as consecutive, so row 0 is
            // the newest member and page 2 starts at the id ten below it.
            App.State.AddUser("member" + leader.id + "x" + i, "pw", "13700000000", "", "", "0", leader.id);
        }
        App.NewScene();
        tuaduicontent list = App.Make<tuaduicontent>();
        App.Pager<tuanduiindex>(list.page, list.total);
        App.Run(0.3f);
        Assert.Equal("2", list.total.text);
        Assert.Equal(new[] { "1", "2" }, Labels(list.page));
        Assert.Equal(App.State.Alias(App.State.users.Last().id), list.transform.GetChild(0).GetComponent<zijingipt>().IDname.text);
        list.down();
        App.Run(0.2f);
        Assert.Equal(App.State.Alias(App.State.users.Last().id - 10), list.transform.GetChild(0).GetComponent<zijingipt>().IDname.text);
    }

    [Fact]
    public void Team_earnings_list_what_the_team_brought()
    {
        ApiServer.User leader = App.SignIn();
        ApiServer.User member = App.State.AddUser("earner" + leader.id, "pw", "13700000000", "", "", "0", leader.id);
        for (int i = 0; i < 12; i++)
        {
            // Twelve credits of 2.00 each, where the asserts expect the leader to earn 0.20 per
            // credit. That gives 12 rows, so page 2 holds 2.
            App.State.CreditAd(member, 2m);
        }
        App.NewScene();
        tuigongshouyi list = App.Make<tuigongshouyi>();
        App.Pager<shouyiindex>(list.page, list.total);
        App.Run(0.3f);
        Assert.Equal("2", list.total.text);
        zijingipt row = list.transform.GetChild(0).GetComponent<zijingipt>();
        Assert.Equal((App.State.Alias(member.id), "+0.20"), (row.IDname.text, row.money.text));
        list.page.Find("Text2").GetComponent<Button>().onClick.Invoke();
        App.Run(0.2f);
        Assert.Equal(2, list.transform.childCount);
        list.up();
        App.Run(0.2f);
        Assert.Equal(10, list.transform.childCount);
    }
}
