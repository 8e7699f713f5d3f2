/*
 * Tests publishing and the Sina and QQ wrappers against the stub server. The stub records statuses
 * and posts in Server.Data, so assertions read the server side directly. Bound signs in and binds
 * both accounts. Tests that swap a token for "expired" make the stub answer with errors.
 */
using System.IO;
using System.Linq;
using talmeTro.DataModel;
using talmeTro.StubServer;
using talmeTro.WebService;
using talmeTro.WeiboInterface;
using talmeTro.WeiboModel;
using Xunit;

namespace talmeTro.Tests
{
    [Collection("stub")]
    public class WeiboTests
    {
        /// <summary>Signs in as demo with both seeded Weibo accounts bound.</summary>
        static Stub Bound()
        {
            // The caller owns the returned Stub and must dispose it.
            Stub stub = new Stub();
            stub.SignIn("demo", "demo");
            // These uids and tokens must match the accounts in the seed data, or platform calls
            // are rejected.
            CurrentUser.Uidsina = "1000000001"; CurrentUser.TokenSina = "sina-token-demo";
            CurrentUser.Uidqq = "qq0001"; CurrentUser.TokenQQ = "qq-token-demo";
            return stub;
        }

        /// <summary>
        /// The type letters pick the platforms: s for Sina, q for QQ, sq for both. The last two
        /// values are the expected status count on each platform.
        /// </summary>
        [Theory]
        [InlineData("s", 1, 0)]
        [InlineData("q", 0, 1)]
        [InlineData("sq", 1, 1)]
        public void Publish_posts_to_the_chosen_platforms_and_the_server(string type, int sina, int qq)
        {
            using (Stub stub = Bound())
            {
                // A three-byte temp file stands in as the picture. Only the sq case attaches it,
                // so picture upload is covered by that one run.
                string pic = Path.GetTempFileName();
                File.WriteAllBytes(pic, new byte[] { 1, 2, 3 });
                ContentInfo info = new ContentInfo { Content = "发布测试 " + type, Subject = "标题", Link = "http://n/?a=1&b=2", Keyword = "手机", PicUrl = type == "sq" ? pic : "" };
                Assert.Equal("发布成功!", WebService.Content.Publish(info, type));
                Store d = stub.Server.Data;
                Assert.Equal(sina, d.Statuses.Count(s => s.Plat == "sina" && s.Text == info.Content));
                Assert.Equal(qq, d.Statuses.Count(s => s.Plat == "qq" && s.Text == info.Content));
                // Single requires that exactly one post reached the server, whatever platforms
                // were used.
                Post post = d.Posts.Single();
                Assert.Equal("http://n/?a=1&b=2", post.Link);
                Assert.Equal(type == "sq", post.PicUrl != "");

                // Delete takes the post's id for each platform and must remove both the server
                // post and the platform statuses.
                Assert.Equal("删除成功", WebService.Content.Delete(post.Id, post.Cidqq, post.Cidsina));
                Assert.Empty(d.Posts);
                Assert.Empty(d.Statuses.Where(s => s.Text == info.Content));
            }
        }

        [Fact]
        public void Publish_fails_without_a_usable_account()
        {
            using (Stub stub = Bound())
            {
                CurrentUser.TokenSina = "expired";
                // The expected message keeps its trailing space. The assert after it shows that no
                // post is recorded when the platform step fails.
                Assert.Equal("发布到微博平台失败 ", WebService.Content.Publish(new ContentInfo { Content = "x", PicUrl = "" }, "s"));
                Assert.Empty(stub.Server.Data.Posts);
            }
        }

        [Fact]
        public void Profiles_fill_from_Sina_and_QQ()
        {
            using (Stub stub = Bound())
            {
                Assert.Equal("小明", new Sina().GetInfo().UserName);
                UserInfo q = new qq_t().GetInfo();
                Assert.Equal("QQ小明", q.UserName);
                Assert.Equal("m", q.Sex);
                IUsers[] users = { new WeiboServiceSina.Users(), new WeiboServiceQQ.Users() };
                foreach (IUsers u in users)
                {
                    // The same seeded account has a different name on each platform. Looking it up
                    // again by the uid found must give the same nickname.
                    WeiboUserInfo byName = u.GetUserInfo(u is WeiboServiceSina.Users ? "科技日报" : "QQ科技日报", "");
                    WeiboUserInfo byUid = u.GetUserInfo("", byName.uid);
                    Assert.Equal(21, byName.followers_count);
                    Assert.True(byName.verified);
                    Assert.Equal(byName.nick_name, byUid.nick_name);
                }
            }
        }

        [Fact]
        public void Sina_counts_and_id_lists_come_back_empty_on_an_error_answer()
        {
            using (Stub stub = Bound())
            {
                WeiboServiceSina.Friendships f = new WeiboServiceSina.Friendships();
                Assert.Equal(21, new WeiboServiceSina.Users().GetUserCounts("1000000002").followers);
                Assert.NotEmpty(f.GetFriendIds("", "1000000001", 50, 0).EntityList);
                // After the token expires, every call below must return zero or an empty list
                // instead of throwing.
                CurrentUser.TokenSina = "expired";
                Assert.Equal(0, new WeiboServiceSina.Users().GetUserCounts("1000000002").followers);
                Assert.Empty(f.GetFollowerIds("", "1000000002", 50, 0).EntityList);
                Assert.Empty(f.GetFriendIds("", "1000000001", 50, 0).EntityList);
                Assert.Empty(f.GetFollowerAndFriendIds("1000000001", 50, 0).EntityList);
            }
        }

        [Fact]
        public void Follow_relation_unfollow_and_paging_on_both_platforms()
        {
            using (Stub stub = Bound())
            {
                IFriendships[] all = { new WeiboServiceSina.Friendships(), new WeiboServiceQQ.Friendships() };
                string[] me = { "1000000001", "qq0001" };
                string[] target = { "1000000002", "qq0002" };
                for (int i = 0; i < 2; i++)
                {
                    IFriendships f = all[i];
                    // With 21 followers seeded and pages of 8, offset 0 gives a full page with
                    // more to come. Offset 16 leaves 21 - 16 = 5 and no next page.
                    TResult<WeiboUserInfo> page1 = f.GetFollowers("", target[i], 8, 0, 21);
                    Assert.Equal(8, page1.EntityList.Count);
                    Assert.True(page1.HasNext);
                    TResult<WeiboUserInfo> page3 = f.GetFollowers("", target[i], 8, 16, 21);
                    Assert.Equal(5, page3.EntityList.Count);
                    Assert.False(page3.HasNext);
                    // Any follower works, because 382 first confirms that it is not yet followed.
                    // NewId is 0 while not following and 1 once following.
                    string uid = page1.EntityList[1].uid;

                    Assert.Equal(0, f.GetRelation("", me[i], "", uid).NewId);
                    WeiboModel.Result add = f.AddFriend("", uid);
                    Assert.Equal("0", add.Code);
                    Assert.Equal(1, f.GetRelation("", me[i], "", uid).NewId);
                    // A repeated follow answers 20506, and a second unfollow at 390 answers 20522.
                    Assert.Equal("20506", f.AddFriend("", uid).Code);
                    Assert.Contains(uid, f.GetFriendIds("", me[i], 50, 0).EntityList);
                    Assert.Equal("0", f.DelFriend("", uid).Code);
                    Assert.Equal(0, f.GetRelation("", me[i], "", uid).NewId);
                    Assert.Equal("20522", f.DelFriend("", uid).Code);
                    // Following oneself answers 20504.
                    Assert.Equal("20504", f.AddFriend("", me[i]).Code);
                }
            }
        }
    }
}
