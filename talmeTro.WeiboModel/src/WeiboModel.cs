using System;
using System.Collections.Generic;
namespace talmeTro.WeiboModel
{
    /// 用户个人资料
    public class WeiboUserInfo
    {
        public WeiboUserInfo() { }
        /// <summary>
        /// 用户UID
        /// </summary>
        public string uid = "";
        /// <summary>
        /// 昵称
        /// </summary>
        public string screen_name = "";
        /// <summary>
        /// 友好显示名称，如Bill Gates,名称中间的空格正常显示(此特性暂不支持)
        /// </summary>
        public string nick_name = "";
        /// <summary>
        /// 用户所在地
        /// </summary>
        public string location = "";
        /// <summary>
        /// 用户头像地址
        /// </summary>
        public string profile_image_url = "";

        public string gender = "";

        /// <summary>
        /// 粉丝数
        /// </summary>
        public int followers_count;
        /// <summary>
        /// 关注数
        /// </summary>
        public int friends_count;
        /// <summary>
        /// 微博数
        /// </summary>
        public int statuses_count;
        /// <summary>
        /// 收藏数
        /// </summary>
        public int favourites_count;
        /// <summary>
        /// 加V标示，是否微博认证用户
        /// </summary>
        public bool verified;
        /// <summary>
        /// 共同关注人的数量(此特性暂不支持)
        /// </summary>
        public int bi_followers_count;
        /// <summary>
        /// 是否是我的粉丝
        /// </summary>
        public bool isMyFans;
        /// <summary>
        /// 用户是否已设置个人头像，如果没有设置该值为false，建议使用默认头像(注意：微博认证用户，该属性值也为false)
        /// </summary>
        public bool hasPhoto;

        public StatusInfo statusInfo = new StatusInfo();
        
    } 

    /// <summary> 
    /// 微博消息通知
    /// </summary>
    public class StatusInfo
    {
        public StatusInfo() { }
        /// <summary>
        /// 微博创建时间
        /// </summary>
        public DateTime created_at;
        /// <summary>
        /// 微博信息内容
        /// </summary>
        public string text = "";
        /// <summary>
        /// 微博来源(HTML)
        /// </summary>
        public string source = "";
        /// <summary>
        /// 微博Id
        /// </summary>
        public string id = "";

        public string gender = "";

        /// <summary>
        /// 转发数
        /// </summary>
        public int reposts_count;
        /// <summary>
        /// 评论数
        /// </summary>
        public int comments_count;
    }

    /// <summary>
    /// 获取对象的返回结果
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TResult<T>
    {
        public TResult() { }
        /// <summary>
        /// 标示获取对象的状态
        /// </summary>
        private bool success;
        /// <summary>
        /// 是否有下一页
        /// </summary>
        private bool hasNext;
        /// <summary>
        /// 获取的实体
        /// </summary>
        private T entity;
        /// <summary>
        /// 请求到的总数
        /// </summary>
        private int totalCount;
        /// <summary>
        /// 下一次请求起始索引
        /// </summary>
        private int nextStartIndex;
        /// <summary>
        /// 数据请求总数
        /// </summary>
        private int requestCount;

        /// <summary>
        /// 成功还是失败获取对象
        /// </summary>
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        /// <summary>
        /// 请求到的总数
        /// </summary>
        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }
        /// <summary>
        /// 下一次请求起始索引
        /// </summary>
        public int NextStartIndex
        {
            get { return nextStartIndex; }
            set { nextStartIndex = value; }
        } 
        /// <summary>
        /// 数据请求总数
        /// </summary>
        public int RequestCount
        {
            get { return requestCount; }
            set { requestCount = value; }
        }

        /// <summary>
        /// 是否有下一页
        /// </summary>
        public bool HasNext
        {
            get { return hasNext; }
            set { hasNext = value; }
        } 
        /// <summary>
        /// 获取的实体
        /// </summary>
        public T Entity
        {
            get { return entity; }
            set { entity = value; }
        }
        /// <summary>
        /// 获取的实体列表
        /// </summary>
        public IList<T> EntityList { get; set; }
    }

    /// <summary>
    /// Ajax返回的结果
    /// </summary>
    public class Result
    {
        public Result()
        { }
        /// <summary>
        /// 初始化 Result 实例
        /// </summary>
        public Result(bool Success, string Message)
        {
            _Success = Success;
            _Message = Message;
        }
        /// <summary>
        /// 初始化 Result 实例
        /// </summary>
        public Result(int ResultCount, string Message)
        {
            _ResultCount = ResultCount;
            _Message = Message;
        }
        /// <summary>
        /// 初始化 Result 实例
        /// </summary>
        public Result(bool Success, int ResultCount, string Message)
        {
            _Success = Success;
            _ResultCount = ResultCount;
            _NewId = ResultCount;
            _Message = Message;
        }

        public Result(int ResultCount)
        {
            _ResultCount = ResultCount;
        }

        #region Property

        /// <summary>
        /// 成功还是失败
        /// </summary>
        private bool _Success;

        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }
        /// <summary>
        /// 结果数
        /// </summary>
        private int _ResultCount;

        public int ResultCount
        {
            get { return _ResultCount; }
            set { _ResultCount = value; }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        private string _Message;

        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// 返回代码
        /// </summary>
        private string _Code;

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// 新记录的Id
        /// </summary>
        private int _NewId;

        public int NewId
        {
            get { return _NewId; }
            set { _NewId = value; }
        }

        #endregion
    }

    /// <summary>
    /// 用户数量统计
    /// </summary>
    public class UserCountInfo
    {
        /// <summary>
        /// 粉丝数
        /// </summary>
        public int followers;
        /// <summary>
        /// 关注数
        /// </summary>
        public int friends;
        /// <summary>
        /// 微博数
        /// </summary>
        public int statuses;
    }
}
