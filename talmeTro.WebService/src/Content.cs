/*
 * Publishes and deletes posts on two weibo platforms, through the qq_t and Sina classes, and on
 * the site's own endpoints under datas. Each platform call is tried up to three times with a
 * two-second pause, and the ids it returns are then sent to the site so that a later Delete can
 * remove the post everywhere. Site replies pass through Request.CheckResponseData: an empty string
 * means nothing usable came back, and only "success" counts as done. Successful publish requests
 * are remembered in Cache.Result, keyed by the full request string, so a repeat is answered
 * without sending it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using talmeTro.DataModel;
using talmeTro.Affairs;
using Cache = talmeTro.DataModel.Cache;

namespace talmeTro.WebService
{
    public class Content
    {
        /// <summary>
        /// 获取用户资料
        /// </summary>
        public static UserInfo GetMyInfo(WebBrowser wb)
        {
            UserInfo info = new UserInfo();
            string resStr = Request.CheckResponseData(wb.Document.Body.InnerText);
            if (resStr != "")
            {
                // Each of the four keys read below must exist in the parsed object, otherwise the
                // dictionary indexer throws; an empty response or empty object leaves the returned
                // UserInfo blank.
                Dictionary<string, object> m1 = (Dictionary<string, object>)fastJSON.JSON.Instance.ToObject(resStr);
                if (m1.Count > 0)
                {
                    info.City = m1["City"].ToString();
                    info.Photo = m1["Photo"].ToString();
                    info.Sex = m1["Sex"].ToString();
                    info.UserName = m1["UserName"].ToString();
                    return info;
                }
            }
            return info;
        }

        public static string Publish(ContentInfo info,string type)
        {
            // Line breaks become spaces on the caller's own object, so both platforms and the site
            // receive the same single-line text.
            info.Content = info.Content.Replace("\r\n", " ");
            // The local picture path is kept aside because info.PicUrl is overwritten with a
            // platform's URL after the first post, and the Sina post must still upload the local
            // file.
            string picFilePath = info.PicUrl;

            // "0" marks a platform as not posted; it is set before the type check so that a
            // skipped platform also reads "0".
            info.Cidqq = "0";
            if (type == "q" || type == "sq")
            {
                int repeat = 0;
                qq_t qq = new qq_t();
                WeiboInfo infoqq;
                // For example, if Add returns Id "0" twice and then a real id, there are three
                // calls and two 2000 ms sleeps; three "0" results leave Cidqq at "0".
                while (true)
                {
                    //发到腾讯
                    infoqq = qq.Add(info.Content, picFilePath);
                    repeat = repeat + 1;
                    if (infoqq.Id != "0" || repeat >= 3)
                    {
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                info.Cidqq = infoqq.Id;
                if (infoqq.PicUrl != "")
                {
                    info.PicUrl = infoqq.PicUrl;
                    info.PicUrlm = infoqq.PicUrlm;
                    info.PicUrlb = infoqq.PicUrlb;
                }
            }

            info.Cidsina = "0";
            if (type == "s" || type == "sq")
            {
                int repeat1 = 0;
                Sina sina = new Sina();
                WeiboInfo infosina;
                while (true)
                {
                    //发到新浪
                    infosina = sina.Add(info.Content, picFilePath);
                    repeat1 = repeat1 + 1;
                    if (infosina.Id != "0" || repeat1 >= 3)
                    {
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                info.Cidsina = infosina.Id;
                // When type is "sq" and both platforms return a picture URL, Sina's URLs overwrite
                // the ones from qq_t.
                if (infosina.PicUrl != "")
                {
                    info.PicUrl = infosina.PicUrl;
                    info.PicUrlm = infosina.PicUrlm;
                    info.PicUrlb = infosina.PicUrlb;
                }
            }

            // One platform succeeding is enough to go on to the site.
            if (info.Cidsina == "0" && info.Cidqq == "0")
            {
                return "发布到微博平台失败 ";
            }

            //发到本站
            string url = "datas/content.php";
            string[] pparams = new string[9];
            // Only the content passes through Method.FormatInputHtml; the other values are
            // appended as they are.
            pparams[0] = "content=" + Method.FormatInputHtml(info.Content);
            pparams[1] = "subject=" + info.Subject;
            pparams[2] = "link=" + info.Link;
            pparams[3] = "keyword=" + info.Keyword;
            pparams[4] = "cidqq=" + info.Cidqq;
            pparams[5] = "cidsina=" + info.Cidsina;
            pparams[6] = "picurl=" + info.PicUrl;
            pparams[7] = "picurlm=" + info.PicUrlm;
            pparams[8] = "picurlb=" + info.PicUrlb;
            string request = Request.RequestUrlBuilder(url, "publish", pparams);
            // Only a "success" reply adds the request to the cache below, so a failed site post is
            // sent again on the next call. A cache hit is checked only after the platform posts
            // above have already run.
            if (Cache.Result.Get(request) != null)
            {
                return "发布成功!";
            }

            string responseStr = Request.RequestByPost(request);
            string resStr = Request.CheckResponseData(responseStr);
            if (resStr != "")
            {
                if (resStr == "success")
                {
                    Cache.Result.Add(request, true);
                    return "发布成功!";
                }
                else
                {
                    return "发布到微博平台成功，但无法发送到本站!";
                }
            }
            // An empty checked reply and a non-success reply give the same message apart from its
            // ending.
            return "发布到微博平台成功，但无法发送到本站 ";
        }

        public static string Publish_Time(ContentInfo_Time info)
        {
            info.Content = info.Content.Replace("\r\n", " ");
            
            //发到本站
            string url = "datas/sendtask.php";
            // The action is also sent as a form field, because the upload below posts to the bare
            // url with pparams; the built request serves only as the cache key.
            string[] pparams = new string[7];
            pparams[0] = "content=" + Method.FormatInputHtml(info.Content);
            pparams[1] = "subject=" + info.Subject;
            pparams[2] = "link=" + info.Link;
            pparams[3] = "keyword=" + info.Keyword;
            pparams[4] = "sendtime=" + info.SendTime;
            pparams[5] = "platform=" + info.Platform;
            pparams[6] = "action=publish";
            string request = Request.RequestUrlBuilder(url, "publish", pparams);
            if (Cache.Result.Get(request) != null)
            {
                return "成功添加到定时列表!";
            }

            // info.PicUrl is uploaded as the file field "Filedata"; no platform is contacted here.
            string responseStr = Request.RequestFileByPost(url,"Filedata",info.PicUrl, pparams);
            string resStr = Request.CheckResponseData(responseStr);
            if (resStr != "")
            {
                if (resStr == "success")
                {
                    Cache.Result.Add(request, true);
                    return "成功添加到定时列表!";
                }
                else
                {
                    return "暂时无法添加到定时列表!";
                }
            }
            return "添加失败! ";
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static string Delete(int id, string cidqq, string cidsina)
        {
            bool source = false;

            #region 从平台删除
            // A cid of "0" or "" means the post never reached that platform, which matches what
            // Publish stores on failure. Each platform gets up to three attempts, two seconds
            // apart.
            if (cidqq != "0" && cidqq != "")
            {
                //腾讯
                int repeat = 0;
                qq_t qq = new qq_t();
                while (true)
                {
                    source = qq.Del_t(cidqq);
                    repeat = repeat + 1;
                    if (source == true || repeat >= 3)
                    {
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2000);
                    }

                }
            }

            if (cidsina != "0" && cidsina != "")
            {
                //新浪
                int repeat = 0;
                Sina sina = new Sina();
                while (true)
                {
                    source = sina.Del_t(cidsina);
                    repeat = repeat + 1;
                    if (source == true || repeat >= 3)
                    {
                        break;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2000);
                    }
                }
            }
            #endregion
            
            #region 从本站删除
            // The site delete runs whatever the platforms returned, and the message reflects only
            // the site's answer.
            string url = "datas/content.php";
            string[] pparams = { "id=" + id };
            string request = Request.RequestUrlBuilder(url, "delete", pparams);

            string responseStr = Request.RequestByPost(request);
            string resStr = Request.CheckResponseData(responseStr);
            if (resStr != "")
            {
                if (resStr == "success")
                {
                    return "删除成功";
                }
                else
                {
                    return "从本站删除失败 ";
                }
            }

            return "从本站删除失败 ";
            #endregion
        }

        /// <summary>
        /// Removes a scheduled post from the site only, and unlike Publish_Time it does not consult
        /// the cache.
        /// </summary>
        public static string Delete_Time(int id)
        {
            //发到本站
            string url = "datas/sendtask.php";
            string[] pparams = { "id=" + id };
            string request = Request.RequestUrlBuilder(url, "delete", pparams);
            string responseStr = Request.RequestByPost(request);
            string resStr = Request.CheckResponseData(responseStr);
            if (resStr != "")
            {
                if (resStr == "success")
                {
                    return "删除成功";
                }
                else
                {
                    return "删除失败 ";
                }
            }

            return "删除失败 ";
        }
    }
}
