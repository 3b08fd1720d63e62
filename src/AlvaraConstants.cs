/*
 * Holds a flat set of compile-time string keys and labels, plus one integer, that other game code
 * refers to by name: purchase identifiers, event names, purchase-position labels, button codes and
 * assorted keys. Nothing here runs; every member is const, so callers read them as
 * AlvaraConstants.X without an instance or scene object. C# copies const values into each call
 * site at compile time, so an edited value takes effect only once dependent code is recompiled,
 * and anything compared against the old text will no longer match.
 */
using UnityEngine;

/// <summary>
/// Deriving from MonoBehaviour lets the class sit on a GameObject, but no constant depends on that,
/// because const members are implicitly static.
/// </summary>
public class AlvaraConstants : MonoBehaviour
{
    /// <summary>
    /// From here to PAY_SUPER_BOXFUL_DIAMOND each value repeats its own identifier, so renaming a
    /// field leaves the string unchanged, while editing the string changes the identifier that
    /// comparisons see.
    /// </summary>
    public const string PAY_NEW_PLAYER_PACKAGE = "PAY_NEW_PLAYER_PACKAGE";

    public const string PAY_OVERFLOW_PACKAGE = "PAY_OVERFLOW_PACKAGE";

    public const string PAY_ROLES_GROUP_PACKAGE = "PAY_ROLES_GROUP_PACKAGE";

    public const string PAY_DOUBLE_COIN = "PAY_DOUBLE_COIN";

    public const string PAY_BOXFUL_DIAMOND = "PAY_BOXFUL_DIAMOND";

    public const string PAY_LARGE_BAG_DIAMOND = "PAY_LARGE_BAG_DIAMOND";

    public const string PAY_SMALL_BAG_DIAMOND = "PAY_SMALL_BAG_DIAMOND";

    public const string PAY_LITTLE_DIAMOND = "PAY_LITTLE_DIAMOND";

    /// <summary>
    /// The suffixes 10 and 125 are only part of the identifier text; nothing in this class ties
    /// them to a quantity.
    /// </summary>
    public const string PAY_REBIRTH_HELPER_PACKAGE_10 = "PAY_REBIRTH_HELPER_PACKAGE_10";

    public const string PAY_REBIRTH_HELPER_PACKAGE_125 = "PAY_REBIRTH_HELPER_PACKAGE_125";

    public const string PAY_UNLOCK_ONE_ROLE = "PAY_UNLOCK_ONE_ROLE";

    public const string PAY_UNLOCK_SUPER_BRADEVIO = "PAY_UNLOCK_SUPER_BRADEVIO";

    public const string PAY_UNLOCK_ROLE_TIME_LIMIT = "PAY_UNLOCK_ROLE_TIME_LIMIT";

    public const string PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO = "PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO";

    public const string PAY_SUPER_BOXFUL_DIAMOND = "PAY_SUPER_BOXFUL_DIAMOND";

    /// <summary>
    /// These three are digit strings, not integers, so they match only by string equality: "2" is
    /// not equal to the number 2.
    /// </summary>
    public const string PAY_DOUBLE = "2";

    public const string PAY_PACKAGE = "3";

    public const string PAY_ACHIEVEMENT = "4";

    /// <summary>
    /// Event values from here on mix two styles: some are Chinese-language labels, others repeat
    /// the identifier in English, so the reported text can't be predicted from the field name
    /// alone.
    /// </summary>
    public const string EVENT_START_GAME_DIALOG_PAY = "开始游戏弹窗道具购买";

    public const string EVENT_START_GAME_DIALOG_CLOSE = "关闭开始游戏道具弹窗";

    public const string EVENT_GOTO_HELPER_FROM_HOME = "点击进入招唤小帮手界面";

    public const string EVENT_GET_HELPER_FIRST = "首次招唤小帮手";

    public const string EVENT_GET_HELPER_COUNT = "召唤小帮手次数";

    public const string EVENT_GET_HELPER_SHARE = "召唤小帮手成功后分享";

    public const string EVENT_SELECT_HELPER = "选择装备小帮手:";

    public const string EVENT_PAY_NEW_PLAYER_PACKAGE = "点击购买新手礼包图标";

    /// <summary>
    /// Searches for LEVEL miss these events, since both the identifier and the value read LVEVL.
    /// </summary>
    public const string EVENT_LVEVL_UP_BRADEVIO = "EVENT_LVEVL_UP_BRADEVIO";

    public const string EVENT_GOTO_SHOP_PLUS = "点击金币右边加号";

    public const string EVENT_PAY_NEW_PLAYER_PACKAGE_FORM_SHOP = "从商城中购买新手包";

    public const string EVENT_PAY_OVERFLOW_PACKAGE_FORM_SHOP = "从商城中购买超值优惠礼包";

    /// <summary>
    /// Holds exactly the same text as EVENT_PAY_POSITION_POP_NO_MONEY, so a logged string alone
    /// cannot tell which of the two constants produced it.
    /// </summary>
    public const string EVENT_PAY_OVERFLOW_PACKAGE_FORM_NO_MONEY = "余额不足弹窗";

    public const string EVENT_PAY_DOUBLE_COIN_FORM_SHOP = "从商城中购买双倍金币";

    public const string EVENT_PAY_DOUBLE_COIN_FORM_HOME = "从准备开始游戏前购买双倍金币";

    public const string EVENT_BUY_DOUBLE_COIN_IN_GAME = "游戏中购买双倍金币";

    public const string EVENT_PAY_UNLOCK_SUPER_BRADEVIO_FORM_SHOP = "从商城中购买超人波鲁鲁";

    public const string EVENT_PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO = "购买全角色解锁";

    public const string EVENT_PAY_ROLES_GROUP_PACKAGE = "购买人物组合解锁礼包";

    public const string EVENT_PAY_BOXFUL_DIAMOND_FROM_SHOP = "EVENT_PAY_BOXFUL_DIAMOND_FROM_SHOP";

    public const string EVENT_PAY_LARGE_BAG_DIAMOND_FROM_SHOP = "EVENT_PAY_LARGE_BAG_DIAMOND_FROM_SHOP";

    public const string EVENT_PAY_LARGE_BAG_DIAMOND_FROM_NO_MONEY = "EVENT_PAY_LARGE_BAG_DIAMOND_FROM_NO_MONEY";

    public const string EVENT_PAY_SMALL_BAG_DIAMOND_SHOP = "EVENT_PAY_SMALL_BAG_DIAMOND_SHOP";

    public const string EVENT_PAY_LITTLE_DIAMOND_FROM_SHOP = "EVENT_PAY_LITTLE_DIAMOND_FROM_SHOP";

    public const string EVENT_EXCHANGE_COINS_100000_FROM_SHOP = "EVENT_EXCHANGE_COINS_100000_FROM_SHOP";

    public const string EVENT_EXCHANGE_COINS_50000_FROM_SHOP = "EVENT_EXCHANGE_COINS_50000_FROM_SHOP";

    public const string EVENT_EXCHANGE_COINS_20000_FROM_SHOP = "EVENT_EXCHANGE_COINS_20000_FROM_SHOP";

    /// <summary>
    /// Unlike the three exchange events above, whose values repeat their names, this value is a
    /// Chinese label containing no digits, so its text doesn't carry the 10000 amount.
    /// </summary>
    public const string EVENT_EXCHANGE_COINS_10000_FROM_SHOP = "从商城中兑换";

    /// <summary>
    /// Unlock and level-up events come in pairs per name, each value equal to its identifier;
    /// adding a name means adding both constants.
    /// </summary>
    public const string EVENT_UNLOCK_PETTY = "EVENT_UNLOCK_PETTY";

    public const string EVENT_LVEVL_UP_PETTY = "EVENT_LVEVL_UP_PETTY";

    public const string EVENT_UNLOCK_LOOPY = "EVENT_UNLOCK_LOOPY";

    public const string EVENT_LVEVL_UP_LOOPY = "EVENT_LVEVL_UP_LOOPY";

    public const string EVENT_UNLOCK_RODY = "EVENT_UNLOCK_RODY";

    public const string EVENT_LVEVL_UP_RODY = "EVENT_LVEVL_UP_RODY";

    public const string EVENT_UNLOCK_EDDY = "EVENT_UNLOCK_EDDY";

    public const string EVENT_LVEVL_UP_EDDY = "EVENT_LVEVL_UP_EDDY";

    public const string EVENT_UNLOCK_CRONG = "EVENT_UNLOCK_CRONG";

    public const string EVENT_LVEVL_UP_CRONG = "EVENT_LVEVL_UP_CRONG";

    public const string EVENT_UNLOCK_PIDY = "EVENT_UNLOCK_PIDY";

    public const string EVENT_LVEVL_UP_PIDY = "EVENT_LVEVL_UP_PIDY";

    public const string EVENT_UNLOCK_TONGTONG = "EVENT_UNLOCK_TONGTONG";

    public const string EVENT_LVEVL_UP_TONGTONG = "EVENT_LVEVL_UP_TONGTONG";

    public const string EVENT_LVEVL_UP_USER = "EVENT_LVEVL_UP_USER";

    public const string EVENT_USE_POWER_BRADEVIO = "EVENT_USE_POWER_BRADEVIO";

    public const string EVENT_BUY_FIRE_ARROW = "EVENT_BUY_FIRE_ARROW";

    public const string EVENT_BUY_REBIRTH_ONCEMORE = "EVENT_BUY_REBIRTH_ONCEMORE";

    public const string EVENT_BUY_WITHOUT_FOOTPRINTS_SNOW = "EVENT_BUY_WITHOUT_FOOTPRINTS_SNOW";

    public const string EVENT_PAY_DOUBLE_COIN_START_GAME = "EVENT_PAY_DOUBLE_COIN_START_GAME";

    public const string EVENT_USE_REBIRTH_HLPER_COUNT = "游戏中使用重生小伙伴次数";

    public const string EVENT_BUY_HLPER_REBIRTH_10 = "购买重生小伙伴10";

    public const string EVENT_BUY_HLPER_REBIRTH_125 = "购买重生小伙伴50";

    public const string EVENT_AUTO_REBIRTH = "死亡后自动复活";

    public const string EVENT_AUTO_REBIRTH_CANCEL = "死亡后取消自动复活";

    public const string EVENT_GAMEOVER_SHARE = "游戏结算界面分享分数";

    public const string EVENT_GOTO_HELPER_GAMEOVER = "游戏结算界面点击召唤小帮手";

    public const string EVENT_GOTO_SHOP_GAMEOVER = "游戏结算界面点击商城";

    public const string EVENT_GAMEOVER_AGAIN = "再来一局";

    public const string EVENT_GAMEOVER_BACK_HOME = "结算界面返回首页";



    /// <summary>
    /// Distance milestones step unevenly: 100, 200, 500, 800, 1000, then by 500 up to 3000 and by
    /// 1000 up to 6000, with EVENT_DISTANCE_6000UP as the open-ended bucket past the last step.
    /// </summary>
    public const string EVENT_DISTANCE_100 = "奔跑至100公尺";

    public const string EVENT_DISTANCE_200 = "奔跑至200公尺";

    public const string EVENT_DISTANCE_500 = "奔跑至500公尺";

    public const string EVENT_DISTANCE_800 = "奔跑至800公尺";

    public const string EVENT_DISTANCE_1000 = "奔跑至1000公尺";

    public const string EVENT_DISTANCE_1500 = "奔跑至1500公尺";

    public const string EVENT_DISTANCE_2000 = "奔跑至2000公尺";

    public const string EVENT_DISTANCE_2500 = "奔跑至2500公尺";

    public const string EVENT_DISTANCE_3000 = "奔跑至3000公尺";

    public const string EVENT_DISTANCE_4000 = "奔跑至4000公尺";

    public const string EVENT_DISTANCE_5000 = "奔跑至5000公尺";

    public const string EVENT_DISTANCE_6000 = "奔跑至6000公尺";

    public const string EVENT_DISTANCE_6000UP = "奔跑至6000公尺以上（无上限）";



    /// <summary>
    /// Coin milestones run from 100 to 1000 in even steps of 100, ten values in all, with
    /// EVENT_COINS_1000UP covering anything beyond.
    /// </summary>
    public const string EVENT_COINS_100 = "单局游戏金币获得100";

    public const string EVENT_COINS_200 = "单局游戏金币获得200";

    public const string EVENT_COINS_300 = "单局游戏金币获得300";

    public const string EVENT_COINS_400 = "单局游戏金币获得400";

    public const string EVENT_COINS_500 = "单局游戏金币获得500";

    public const string EVENT_COINS_600 = "单局游戏金币获得600";

    public const string EVENT_COINS_700 = "单局游戏金币获得700";

    public const string EVENT_COINS_800 = "单局游戏金币获得800";

    public const string EVENT_COINS_900 = "单局游戏金币获得900";

    public const string EVENT_COINS_1000 = "单局游戏金币获得1000";

    public const string EVENT_COINS_1000UP = "单局游戏金币获得1000以上（无上限）";



    /// <summary>
    /// These three end with an ASCII colon, while EVENT_PAY and several labels further down end
    /// with a full-width colon (：); code that matches or trims these strings must use the exact
    /// character.
    /// </summary>
    public const string EVENT_UNLOCK_ROSE = "解锁人物分享:";

    public const string EVENT_WEIBO_SHARE_SUCCESS = "微博分享成功:";

    public const string EVENT_BUY_DOUBLE_COIN_GAMEOVER = "游戏结束购买双倍道具金币:";



    public const string EVENT_POP_BEFORE_GAME = "开始游戏弹窗";

    public const string EVENT_POP_END_GAME = "结束游戏弹窗";

    public const string EVENT_POP_CLOSE_BEFORE_GAME = "开始游戏弹窗关闭";

    public const string EVENT_POP_CLOSE_END_GAME = "结束游戏弹窗关闭";

    public const string EVENT_POP_PAY_BEFORE_GAME = "开始游戏弹窗购买";

    public const string EVENT_POP_PAY_END_GAME = "结束游戏弹窗购买";



    /// <summary>
    /// EVENT_PAY ends with a full-width colon, and the EVENT_PAY_POSITION_* labels after it are
    /// bare words with no separator of their own.
    /// </summary>
    public const string EVENT_PAY = "购买：";

    public const string EVENT_PAY_POSITION_SHOP = "商店中";

    public const string EVENT_PAY_POSITION_GAME = "游戏中";

    public const string EVENT_PAY_POSITION_GAMEOVER = "游戏结束";

    public const string EVENT_PAY_POSITION_READY = "准备开始";

    public const string EVENT_PAY_POSITION_POP_START = "游戏开始弹窗";

    public const string EVENT_PAY_POSITION_POP_END = "游戏结束弹窗";

    public const string EVENT_PAY_POSITION_POP_NO_MONEY = "余额不足弹窗";

    public const string EVENT_PAY_POSITION_IOS_DIAMOND = "使用钻石";

    public const string EVENT_CODE_EXCHANGE = "兑换码领取";

    public const string EVENT_CODE_EXCHANGE_SUCCESS = "兑换码领取成功：";

    public const string EVENT_SEE_MOVIE_GET_DIAMOND = "看视频取得：";

    public const string EVENT_SEE_MOVIE_GET_LIFE = "看视复活";



    public const string EVENT_CONTROL_BUTTON_CLICK_COUNT = "切换操作模式按钮点击次数：";

    public const string EVENT_CONTROL_BUTTON_SHOW = "游戏结束后玩家为重力感应操作模式";

    public const string EVENT_CONTROL_BUTTON_HIDEN = "游戏结束后玩家为虚拟按键操作模式";



    /// <summary>
    /// Both new-player values end with a trailing space, which is part of the string and matters to
    /// any exact comparison.
    /// </summary>
    public const string EVENT_NEW_PLAYER_CLOSE = "点击取消新手引导 ";

    public const string EVENT_NEW_PLAYER_DONE = "完成新手引导 ";



    public const string EVENT_RESTORE_ITEM = "恢复已购买的道具：";

    public const string EVENT_DOUBLE_CASH = "购买首充翻倍的用户：";

    public const string EVENT_LUCKY_BUTTON = "点击转盘按钮";

    public const string EVENT_ACHIEVEMENT_BUTTON = "点击成就按钮";

    public const string EVENT_DOUBLECASH_BUTTON = "点击首冲翻倍按钮";

    public const string EVENT_DONE_NEWPLAYER_BUTTON = "选择跳过新手引导";

    public const string EVENT_CASH_REBIRTH_BUTTON = "消耗钻石进行复活";

    public const string EVENT_LUCKY_FREE = "免费玩转盘";

    public const string EVENT_LUCKY_1 = "花费1000金币玩转盘";

    public const string EVENT_LUCKY_9 = "花费9000十连抽";

    public const string EVENT_ACHIEVEMENT_GIFT_BUTTON = "成就界面购买组合礼包：";

    public const string EVENT_PACKAGE_GIFT_BUTTON = "弹窗购买组合礼包：";

    public const string EVENT_ACHIEVEMENT_BIG_BUTTON = "成就大点：";

    public const string EVENT_ACHIEVEMENT_SMALL_BUTTON = "成就小点：";

    public const string EVENT_LUCKY_GIFT = "转盘获得道具：";

    /// <summary>
    /// A one-character string rather than a char, so it passes directly to string APIs such as
    /// Replace(string, string).
    /// </summary>
    public const string REPLACESTR = "$";

    /// <summary>
    /// The trailing space is part of the value.
    /// </summary>
    public const string VERSION = "版本 ";

    /// <summary>
    /// The only integer constant in the class; it compares against integer ids, not against the
    /// string keys around it.
    /// </summary>
    public const int SUPER_BRADEVIO_ID = 70014;

    public const string PACKAGE_POP_CASH_MIN = "PACKAGE_POP_CASH_MIN";

    public const string PACKAGE_POP_HELPER_MIN = "PACKAGE_POP_HELPER_MIN";

    /// <summary>
    /// PACKAGETYPE values are uppercase codes and C# string equality is case-sensitive, so
    /// lowercase input won't match unless the caller normalizes it.
    /// </summary>
    public const string PACKAGETYPE_KD = "KD";

    public const string PACKAGETYPE_MM = "MM";

    public const string PACKAGETYPE_CU = "CU";

    public const string PACKAGETYPE_CT = "CT";

    public const string PACKAGETYPE_CM = "CM";

    public const string PACKAGETYPE_COMMON = "COMMON";

    /// <summary>
    /// A fixed literal, so every build compiled from this source carries the same value.
    /// </summary>
    public const string CHANNEL_ID = "zy000";

    /// <summary>
    /// Keys below follow mixed conventions: LastCreateLuckyTime keeps its name as value,
    /// FreeLuckyLunpan's value starts lowercase, and MOVIE_COUNT, MOVIE_DAY_TIME and others drop
    /// the underscore, so only the value, never the identifier, has to match.
    /// </summary>
    public const string LastCreateLuckyTime = "LastCreateLuckyTime";

    public const string FreeLuckyLunpan = "freeLuckyLunpan";

    /// <summary>
    /// BUTTON_Promo maps to PRO and BUTTON_Movie to MOVIE, so these values are not derived
    /// mechanically from their identifiers.
    /// </summary>
    public const string BUTTON_RAB = "RAB";

    public const string BUTTON_ZPB = "ZPB";

    public const string BUTTON_SNB = "SNB";

    public const string BUTTON_Promo = "PRO";

    public const string BUTTON_Movie = "MOVIE";

    public const string MOVIE_COUNT = "MOVIECOUNT";

    public const string MOVIE_DAY_TIME = "MOVIEDAYTIME";

    public const string CONTROL_BUTTON_SHOW = "CONTROLBUTTONSHOW";

    public const string NEW_YEAR_PACKAGE_DAY = "NEWYEARPACKAGEDAY";

    public const string PHONENUMBER = "PHONENUMBER";

    public const string PACKAGE_BEGIN = "PACKAGE_BEGIN";

    public const string PACKAGE_END = "PACKAGE_END";

    public const string SUBMIT_PHONE_DISTENCE = "SUBMIT_PHONE_DISTENCE";

    public const string SUBMIT_PHONE_BEGIN_DATE = "SUBMIT_PHONE_BEGIN_DATE";

    public const string SUBMIT_PHONE_END_DATE = "SUBMIT_PHONE_END_DATE";

    public const string SUBMITPHONEDATE = "SUBMITPHONEDATE";

    public const string DONE_DISTANCE = "DONE_DISTANCE";

    public const string PACKAGE_ACHIEVEMENT = "PACKAGE_ACHIEVEMENT";

    public const string ACHIEVEMENT_DISTANCE = "ACHIEVEMENT_DISTANCE";

    public const string FIRST_LOADING = "FIRSTLOADING";

    /// <summary>
    /// These last two switch to mixed-case values, AchievementGift and DoubleCrash, unlike the
    /// uppercase keys above; exact-case comparison applies.
    /// </summary>
    public const string BUTTON_ACHIEVEMENT_GIFT = "AchievementGift";

    public const string BUTTON_DOUBLECRASH = "DoubleCrash";

	}
