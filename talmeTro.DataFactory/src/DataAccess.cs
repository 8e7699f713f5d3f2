/*
 * Picks the data-access implementation at run time: each factory method loads the assembly named
 * in configuration and instantiates a class named after that assembly, returning it through a
 * shared interface. Callers depend only on the interfaces, so the implementation changes by
 * editing configuration.
 */
using System;
using System.Reflection;
using System.Configuration;

using talmeTro.DataInterface;

namespace talmeTro.DataFactory
{
    public class DataAccess
    {
        /// <summary>
        /// Read once, on first use of the class. The value serves both as the assembly name and as
        /// the middle namespace segment, so the assembly's classes must live in that namespace.
        /// </summary>
        private static readonly string assemblyName = ConfigurationSettings.AppSettings["CatcherDAL"];
        public static IKeyword CreateKeyword()
        {
            // With CatcherDAL set to MyDal, this builds talmeTro.MyDal.Keyword.
            string className = "talmeTro." + assemblyName + ".Keyword";
            // CreateInstance returns null if no such type exists. The cast throws if the type does
            // not implement IKeyword.
            return (IKeyword)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static ITask CreateTask()
        {
            string className = "talmeTro." + assemblyName + ".Task";
            return (ITask)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static ITarget CreateTarget()
        {
            string className = "talmeTro." + assemblyName + ".Target";
            return (ITarget)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static IResult CreateResult()
        {
            string className = "talmeTro." + assemblyName + ".Result";
            return (IResult)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static IVersion CreateVersion()
        {
            string className = "talmeTro." + assemblyName + ".Version";
            return (IVersion)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static IUser CreateUser()
        {
            string className = "talmeTro." + assemblyName + ".User";
            return (IUser)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static ISetting CreateSetting()
        {
            string className = "talmeTro." + assemblyName + ".Setting";
            return (ISetting)Assembly.Load(assemblyName).CreateInstance(className);
        }

        public static IFans CreateFans()
        {
            string className = "talmeTro." + assemblyName + ".Fans";
            return (IFans)Assembly.Load(assemblyName).CreateInstance(className);
        }
    }
}
