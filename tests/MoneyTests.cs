/*
 * Drives the withdraw screen, the cash-out password forms and the account-binding popups against
 * the server state in App.State. Each test checks both the on-screen texts and the server records
 * they change. The helpers build a fresh withdraw screen, put bound accounts straight into
 * App.State.accounts, and run the amount-then-password flow. App.Run advances frames so that
 * replies arrive before the asserts. The tests share the "app" collection, so they run one at a
 * time over shared singletons such as PersonMessage.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Withdrawing, the passwords, the bound accounts.
/// </summary>
[Collection("app")]
public class MoneyTests
{
    /// <summary>
    /// Adds a bound account straight to the server state instead of going through the binding
    /// popups. The id is the list count plus one, so ids stay distinct only while nothing is
    /// removed from the list. The tests use type "0" for a bank card, which the screen shows in
    /// yinhangkaxingxi, and "1" for the online payment account, shown in zhifubaoxingxi.
    /// </summary>
    static void Bind(ApiServer.User user, string type, string account)
    {
        App.State.accounts.Add(new ApiServer.Account { id = App.State.accounts.Count + 1, user_id = user.id, type = type, name = "测试", account = account, bank_name = "银行" });
    }

    /// <summary>
    /// The withdraw screen with its two choice images and the yes and no sprites.
    /// </summary>
    static TiXian WithdrawScreen()
    {
        // Starts a new scene so widgets from earlier screens do not linger. Every popup asserted
        // later in this file (gotogerenshezhi, TIANJIAMIMA, xitianmima) is one that objResourecs
        // opens in Panel_and_popup_openers_open_their_objects.
        App.NewScene();
        App.Make<objResourecs>();
        TiXian screen = App.Make<TiXian>();
        // A 1x1 texture gives throwaway sprites for the yes and no fields, which are set before
        // any frame runs.
        Texture2D blank = new Texture2D(1, 1);
        screen.yes = Sprite.Create(blank, new Rect(0, 0, 1, 1), Vector2.zero);
        screen.no = Sprite.Create(blank, new Rect(0, 0, 1, 1), Vector2.zero);
        // 0.2 s of frames lets the screen fill in the balance and the bound accounts before the
        // caller reads them.
        App.Run(0.2f);
        return screen;
    }

    /// <summary>
    /// Asks for amount on the withdraw screen and, in the password popup that opens, sends password.
    /// </summary>
    static tixianmima Withdraw(TiXian screen, string amount, string password)
    {
        // The caller must already have a bound account, a cash-out password and an amount that
        // passes the checks. Otherwise GetMoney opens a different popup, and the xitianmima lookup
        // below returns null.
        screen.text.text = amount;
        screen.GetMoney();
        tixianmima popup = App.Opened("xitianmima").GetComponent<tixianmima>();
        App.Run(0.1f);
        popup.password.text = password;
        popup.TiXian();
        // 0.2 s lets the withdraw request be answered and its message be written to popup.text.
        App.Run(0.2f);
        return popup;
    }

    /// <summary>
    /// Walks the refusals in the order the screen applies them: no bound account, then no cash-out
    /// password, then the amount rules. After that it tries a wrong password and then the right
    /// one.
    /// </summary>
    [Fact]
    public void Withdraw_refuses_each_gap_then_pays_out()
    {
        ApiServer.User user = App.SignIn();
        // Seeds a balance of 500 so that each refusal can be checked against an unchanged balance.
        App.State.AddFund(user, "3", "0", 500m, 0);
        TiXian screen = WithdrawScreen();
        screen.text.text = "200";
        screen.GetMoney();
        // With no bound account, the first refusal is the gotogerenshezhi popup, before any
        // password or amount check.
        Assert.NotNull(App.Opened("gotogerenshezhi"));

        Bind(user, "0", "6222000011112222");
        // The screen is rebuilt because bound accounts are read when it starts.
        screen = WithdrawScreen();
        Assert.Equal("6222000011112222", screen.yinhangkaxingxi.text);
        Assert.Equal("可提现金额:500.00", screen.cash_money.text);
        screen.text.text = "200";
        screen.GetMoney();
        Assert.NotNull(App.Opened("TIANJIAMIMA"));
        // Clearing is_cash and cash_min still counts as having no password, so a second
        // TIANJIAMIMA popup opens next to the first.
        Singleton<PersonMessage>.Instance.is_cash = Singleton<PersonMessage>.Instance.cash_min = null;
        screen.text.text = "50";
        screen.GetMoney();
        Assert.Equal(2, App.Under("TIANJIAMIMA").Count());
        // With is_cash set to "1" and cash_min still null, an amount of 50 fails only the rule
        // that amounts must be multiples of 100. No minimum is enforced in this state.
        Singleton<PersonMessage>.Instance.is_cash = "1";
        screen.GetMoney();
        Assert.Equal("输入金额必须为100的倍数", screen.message.text);

        user.cash_out_password = "888888";
        // The reopened screen now enforces a minimum of 100, so 50 is refused for being too small
        // and 150 for not being a multiple of 100. Neither amount opens the password popup.
        screen = WithdrawScreen();
        screen.text.text = "50";
        screen.GetMoney();
        Assert.Equal("提取金额不得小于:100", screen.message.text);
        screen.text.text = "150";
        screen.GetMoney();
        Assert.Equal("输入金额必须为100的倍数", screen.message.text);
        Assert.Null(App.Opened("xitianmima"));

        // A wrong password leaves the balance at 500. The right one takes 200, so 500 - 200 = 300
        // shows on the screen, and a fund record of type "0", status "1" and money 200 is stored.
        tixianmima popup = Withdraw(screen, "200", "000000");
        Assert.Equal("提现密码错误", popup.text.text);
        Assert.Equal(500m, user.balance);
        popup = Withdraw(screen, "200", "888888");
        Assert.Equal("提现成功", popup.text.text);
        Assert.Equal(300m, user.balance);
        Assert.Equal("可提现金额:300.00", screen.cash_money.text);
        Assert.Contains(App.State.funds, f => f.user_id == user.id && f.type == "0" && f.status == "1" && f.money == 200m);
    }

    /// <summary>
    /// zhifbao and yinhangka choose which bound account pays out. Choosing the online account while
    /// only a bank card is bound is refused the same way as having no account at all.
    /// </summary>
    [Fact]
    public void Withdraw_goes_to_the_chosen_account()
    {
        ApiServer.User user = App.SignIn();
        App.State.AddFund(user, "3", "0", 500m, 0);
        user.cash_out_password = "888888";
        Bind(user, "0", "6222000011112222");
        TiXian screen = WithdrawScreen();
        screen.zhifbao();
        screen.text.text = "100";
        screen.GetMoney();
        Assert.NotNull(App.Opened("gotogerenshezhi"));

        Bind(user, "1", "pay@example.com");
        screen = WithdrawScreen();
        Assert.Equal("pay@example.com", screen.zhifubaoxingxi.text);
        screen.zhifbao();
        Withdraw(screen, "100", "888888");
        // After each withdrawal, PersonMessage.account holds the id of the chosen account's
        // singleton.
        Assert.Equal(Singleton<ZhiFuBaoMessage>.Instance.id, Singleton<PersonMessage>.Instance.account);
        screen.yinhangka();
        Withdraw(screen, "100", "888888");
        Assert.Equal(Singleton<BankMessage>.Instance.id, Singleton<PersonMessage>.Instance.account);
        // Two withdrawals of 100 from 500 leave 300.
        Assert.Equal(300m, user.balance);
    }

    /// <summary>
    /// A mismatch is refused on the form itself. A matching pair is saved on the server, sets
    /// is_cash to "1", and the form destroys itself within 2 s.
    /// </summary>
    [Fact]
    public void Add_cash_out_password_refuses_a_mismatch_and_sets_it()
    {
        ApiServer.User user = App.SignIn();
        App.Make<objResourecs>().Addpassword();
        TIANJIAMIMA form = App.Opened("TIANJIAMIMA").GetComponent<TIANJIAMIMA>();
        App.Run(0.1f);
        form.newPassWord.text = "123456";
        form.againWord.text = "123465";
        form.changePassWord();
        Assert.Equal("输入密码不一致", form.message.text);
        form.againWord.text = "123456";
        form.changePassWord();
        App.Run(0.1f);
        Assert.Equal("提现密码设置成功", form.message.text);
        Assert.Equal("1", Singleton<PersonMessage>.Instance.is_cash);
        Assert.Equal("123456", user.cash_out_password);
        App.Run(2f);
        Assert.False(form);
    }

    /// <summary>
    /// Changing the password needs an SMS code. YanZhen sends it and starts a countdown at 60, and
    /// App.Code reads the code the server issued for that phone.
    /// </summary>
    [Fact]
    public void Change_cash_out_password_then_withdraw_with_it()
    {
        ApiServer.User user = App.SignIn();
        App.State.AddFund(user, "3", "0", 500m, 0);
        user.cash_out_password = "111111";
        Bind(user, "0", "6222000011112222");
        App.Make<objResourecs>().moneyPasswordChange();
        userDataChangeMoneyWord form = App.Opened("xiugaitixianmima").GetComponent<userDataChangeMoneyWord>();
        App.Run(0.1f);
        form.phoneNumber.text = user.phone;
        form.YanZhen();
        App.Run(0.1f);
        Assert.Equal("60", form.yANZHen.text);
        Assert.Equal("验证码发送成功,请注意查收", form.yanZhenMessage.text);
        form.YanZhenMa.text = App.Code(user.phone);
        form.newPassWord.text = "222222";
        form.againWord.text = "333333";
        form.changePassWord();
        Assert.Equal("输入密码不一致", form.message.text);
        form.againWord.text = "222222";
        form.changePassWord();
        App.Run(0.1f);
        Assert.Equal("修改成功", form.message.text);
        App.Run(2f);
        Assert.False(form);

        // The old password 111111 is now refused and 222222 is accepted, which shows the change
        // reached the server.
        TiXian screen = WithdrawScreen();
        Assert.Equal("提现密码错误", Withdraw(screen, "100", "111111").text.text);
        Assert.Equal("提现成功", Withdraw(screen, "100", "222222").text.text);
    }

    /// <summary>
    /// The sign-in password form is checked in this order: a mismatch first, then a bad code with
    /// matching passwords, then success.
    /// </summary>
    [Fact]
    public void Change_sign_in_password_then_sign_in_with_it()
    {
        ApiServer.User user = App.SignIn();
        App.Make<objResourecs>().loginPasswordChange();
        userDataChangeloginPass form = App.Opened("xiugaidengrumima").GetComponent<userDataChangeloginPass>();
        App.Run(0.1f);
        form.phoneNumber.text = user.phone;
        form.YanZhen();
        // 1.05 s lets one tick pass, so the countdown reads 59 instead of 60.
        App.Run(1.05f);
        Assert.Equal("59", form.yanZhenButton.text);
        Assert.Equal("验证码发送成功,请注意查收", form.yanzhenY.text);
        form.YanZhenMa.text = App.Code(user.phone);
        form.newPassWord.text = "newpass1";
        form.againWord.text = "newpass2";
        form.changePassWord();
        Assert.Equal("输入密码不一致", form.message.text);
        // "x" can never equal an issued six-digit code, so the server rejects it.
        form.YanZhenMa.text = "x";
        form.againWord.text = "newpass1";
        form.changePassWord();
        App.Run(0.1f);
        Assert.Equal("验证码错误", form.message.text);
        form.YanZhenMa.text = App.Code(user.phone);
        form.changePassWord();
        App.Run(0.1f);
        Assert.Equal("修改成功", form.message.text);
        App.Run(2f);
        Assert.False(form);

        // Signing in with the new password proves that it was stored.
        Assert.Equal("登录成功", App.SignInWith(user.username, "newpass1").message.text);
    }

    [Fact]
    public void Bind_a_bank_card_and_see_it()
    {
        ApiServer.User user = App.SignIn();
        objResourecs popups = App.Make<objResourecs>();
        popups.addbankCard();
        userDatayinhangka form = App.Opened("tianjiayinhangka").GetComponent<userDatayinhangka>();
        App.Run(0.1f);
        form.phonenumber.text = user.phone;
        form.numberOfYanzhen();
        App.Run(0.1f);
        Assert.Equal("60", form.YanZhen.text);
        form.code.text = App.Code(user.phone);
        form.peoplename.text = "张三";
        form.bank_ID.text = "6222000033334444";
        form.bank_name.text = "建设银行";
        // The form closes once the card is bound. Single below also proves that exactly one
        // account was added for the user.
        form.addBankCard();
        App.Run(0.2f);
        Assert.False(form);
        ApiServer.Account bound = App.State.accounts.Single(a => a.user_id == user.id);
        Assert.Equal(("0", "张三", "6222000033334444", "建设银行"), (bound.type, bound.name, bound.account, bound.bank_name));

        // bank_list shows the stored card and sets BankMessage.is_bank.
        popups.bank_list();
        userDatayBank card = App.Opened("yijingtianjiayinhangka").GetComponent<userDatayBank>();
        App.Run(0.2f);
        Assert.Equal("6222000033334444", card.card.text);
        Assert.Equal("建设银行", card.kaihuahang.text);
        Assert.Equal("张三", card.peoplename.text);
        Assert.True(Singleton<BankMessage>.Instance.is_bank);
    }

    [Fact]
    public void Bind_an_online_payment_account_and_see_it()
    {
        ApiServer.User user = App.SignIn();
        objResourecs popups = App.Make<objResourecs>();
        popups.addZhiFuBaoId();
        ZhiFuBaoIDchange form = App.Opened("TianjiazHIFUbAO 1").GetComponent<ZhiFuBaoIDchange>();
        App.Run(0.1f);
        form.phonenumber.text = user.phone;
        form.numberOfYanzhen();
        App.Run(0.1f);
        Assert.Equal("60", form.YanZhen.text);
        // Picks a code that is sure to differ from the issued one, so the first submit is refused.
        form.code.text = "999999" == App.Code(user.phone) ? "000000" : "999999";
        form.zhiFuBaoID.text = "pay@example.com";
        form.zhiFuBaoName.text = "李四";
        // On this form, addBankCard is the submit method as well.
        form.addBankCard();
        App.Run(0.2f);
        Assert.Equal("验证码错误", form.message.text);
        form.code.text = App.Code(user.phone);
        form.addBankCard();
        App.Run(0.2f);
        Assert.False(form);

        // addZhiFuBao shows the stored account and sets ZhiFuBaoMessage.is_zhifubao.
        popups.addZhiFuBao();
        userDatayZhiFuBao shown = App.Opened("yijingtianjiazhifubao").GetComponent<userDatayZhiFuBao>();
        App.Run(0.2f);
        Assert.Equal("pay@example.com", shown.zhifubao.text);
        Assert.Equal("李四", shown.peoplename.text);
        Assert.True(Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao);
    }
}
