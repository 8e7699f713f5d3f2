/*
 * Search task record that extends TargetInfo with a keyword, target, last value, update time,
 * status, type and two ids. Each value is exposed through a property over a private field.
 */
using System;

namespace talmeTro.DataModel
{       
    public class TaskInfo : TargetInfo
    {
        private int id;
        private int userid;
        private string keyword;
        private string target;
        /// <summary>
        /// Last and UpdateTime are kept as strings, so any parsing or date handling is left to
        /// callers.
        /// </summary>
        private string last;
        private string updatetime;
        private int status;
        private string type;
        /// <summary>
        /// tid is a separate field from id, and the Tid and Id properties read and write different
        /// values.
        /// </summary>
        private int tid;

        /// <summary>
        /// Each property only stores and returns its field. Nothing is validated, so null or empty
        /// strings are accepted and no change is signalled.
        /// </summary>
        public int Id
        {
            set { this.id = value; }
            get { return this.id; }
        }
        public int Tid
        {
            set { this.tid = value; }
            get { return this.tid; }
        }
        public int UserId
        {
            set { this.userid = value; }
            get { return this.userid; }
        }
        public string Keyword
        {
            set { this.keyword = value; }
            get { return this.keyword; }
        }
        public string Target
        {
            set { this.target = value; }
            get { return this.target; }
        }
        public string Last
        {
            set { this.last = value; }
            get { return this.last; }
        }
        public string UpdateTime
        {
            set { this.updatetime = value; }
            get { return this.updatetime; }
        }   
        public int Status
        {
            set { this.status = value; }
            get { return this.status; }
        }
        public string Type
        {
            set { this.type = value; }
            get { return this.type; }
        }
    }
}
