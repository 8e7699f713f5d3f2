using System;
using System.Reflection;
using System.Configuration;

using talmeTro.DataInterface;

namespace talmeTro.DataFactory
{
    public class DataAccess
    {
        private static readonly string path = ConfigurationSettings.AppSettings["CatcherDAL"];
        public static IKeyword CreateKeyword()
        {
            string className = "talmeTro." + path + ".Keyword";
            return (IKeyword)Assembly.Load(path).CreateInstance(className);
        }

        public static ITask CreateTask()
        {
            string className = "talmeTro." + path + ".Task";
            return (ITask)Assembly.Load(path).CreateInstance(className);
        }

        public static ITarget CreateTarget()
        {
            string className = "talmeTro." + path + ".Target";
            return (ITarget)Assembly.Load(path).CreateInstance(className);
        }

        public static IResult CreateResult()
        {
            string className = "talmeTro." + path + ".Result";
            return (IResult)Assembly.Load(path).CreateInstance(className);
        }

        public static IVersion CreateVersion()
        {
            string className = "talmeTro." + path + ".Version";
            return (IVersion)Assembly.Load(path).CreateInstance(className);
        }

        public static IUser CreateUser()
        {
            string className = "talmeTro." + path + ".User";
            return (IUser)Assembly.Load(path).CreateInstance(className);
        }

        public static ISetting CreateSetting()
        {
            string className = "talmeTro." + path + ".Setting";
            return (ISetting)Assembly.Load(path).CreateInstance(className);
        }

        public static IFans CreateFans()
        {
            string className = "talmeTro." + path + ".Fans";
            return (IFans)Assembly.Load(path).CreateInstance(className);
        }
    }
}
