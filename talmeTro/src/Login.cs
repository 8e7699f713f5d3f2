/*
 * Login window that opens the site's login page in the inherited LoginWeibo flow. The static
 * SetMemberLoginData parses the returned JSON into CurrentUser, adds a local user record if
 * needed, and loads this user's settings or saves defaults. It returns false on a missing user id
 * or any exception.
 */
using System;
using System.Collections.Generic;
using talmeTro.Affairs;
using talmeTro.DataModel;

namespace talmeTro
{
    /// <summary>
    /// 登录：在LoginWeibo中打开本站的登录页，页面的#logininfo带回登录信息
    /// </summary>
    public class Login : LoginWeibo
    {
        public Login()
        {
            // The page address is the configured site root plus this relative path.
            loginUrl = Config.WebSiteUrl + "pages/login.php";
        }

        /// <summary>
        /// 用登录信息(JSON)填写CurrentUser，登记本地用户并读取（或建立）用户设置
        /// </summary>
        public static bool SetMemberLoginData(string json)
        {
            try
            {
                // JSON that is not an object fails this cast, and the catch below then returns
                // false.
                Dictionary<string, object> m = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(json);
                // Gives "" for a missing key or a null value.
                Func<string, string> s = key => m.ContainsKey(key) && m[key] != null ? m[key].ToString() : "";
                // Gives 0 when the text does not parse, e.g. "12" gives 12 and "" gives 0.
                Func<string, int> n = key => { int i; int.TryParse(s(key), out i); return i; };
                CurrentUser.UserId = n("UserId");
                // Rejects a missing or non-positive id before the other fields are filled.
                if (CurrentUser.UserId <= 0) return false;
                CurrentUser.UserName = s("UserName");
                CurrentUser.Photo = s("Photo");
                CurrentUser.KwCount = n("KwCount");
                CurrentUser.LimitCount = n("LimitCount");
                CurrentUser.NewMsg = n("NewMsg");
                CurrentUser.City = s("City");
                CurrentUser.Sex = s("Sex");
                CurrentUser.InviteCode = s("InviteCode");
                CurrentUser.AdText = s("AdText");
                CurrentUser.AdLink = s("AdLink");
                CurrentUser.HotRows = n("HotRows");
                CurrentUser.UserRows = n("UserRows");
                CurrentUser.Skey = s("Skey");
                CurrentUser.PostKey = s("PostKey");
                CurrentUser.Rank = n("Rank");
                // TryParse sets the field to DateTime.MinValue when the text does not parse.
                DateTime.TryParse(s("Expiration"), out CurrentUser.Expiration);
                CurrentUser.PayQQ = s("PayQQ");
                CurrentUser.MainPush = n("MainPush");
                CurrentUser.Role = s("Role");
                CurrentUser.PushLink = s("PushLink");
                CurrentUser.Uidsina = s("Uidsina");
                CurrentUser.UidsinaName = s("UidsinaName");
                CurrentUser.UidsinaPhoto = s("UidsinaPhoto");
                CurrentUser.TokenSina = s("Tokensina");
                CurrentUser.Uidqq = s("Uidqq");
                CurrentUser.UidqqName = s("UidqqName");
                CurrentUser.UidqqPhoto = s("UidqqPhoto");
                CurrentUser.TokenQQ = s("Tokenqq");
                DateTime.TryParse(s("TokensinaDate"), out CurrentUser.TokenSinaDate);
                DateTime.TryParse(s("TokenqqDate"), out CurrentUser.TokenQQDate);
                // A binding counts as usable only with a non-empty token and an expiry date still
                // in the future, so an unparsed date gives false.
                CurrentUser.UidsinaCanuse = CurrentUser.TokenSina != "" && CurrentUser.TokenSinaDate > DateTime.Now;
                CurrentUser.UidqqCanuse = CurrentUser.TokenQQ != "" && CurrentUser.TokenQQDate > DateTime.Now;

                // A user record is added only when none exists, so an existing record keeps its
                // stored name and photo.
                if (DataCenter.User.GetUser(CurrentUser.UserId) == null)
                {
                    DataCenter.User.AddUser(new UserInfo { UserId = CurrentUser.UserId, UserName = CurrentUser.UserName, Photo = CurrentUser.Photo });
                }
                // Cleared first so the comparison below fails unless GetMySetting loads this
                // user's settings.
                SettingInfo.UserId = 0;
                DataCenter.Setting.GetMySetting(CurrentUser.UserId);
                if (SettingInfo.UserId != CurrentUser.UserId)
                {
                    SettingInfo.UserId = CurrentUser.UserId;
                    // Defaults are stored as the enum values' integers written as strings.
                    SettingInfo.CloseWin = ((int)DataModel.Constants.CloseWin.Hide).ToString();
                    SettingInfo.AlertMsg = ((int)DataModel.Constants.AlertMsg.Yes).ToString();
                    SettingInfo.AlertNews = ((int)DataModel.Constants.AlertNews.Yes).ToString();
                    // The result of saving the defaults becomes the login result.
                    return DataCenter.Setting.AddMySetting(CurrentUser.UserId);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception during parsing or storage is logged and treated as a failed login.
                Log.Write("登录信息错误：" + ex.Message);
                return false;
            }
        }
    }
}
