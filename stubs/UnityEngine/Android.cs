// Stand-in for Unity's Android bridge and the game's Android activity (the device is not rebuilt):
// the activity prints each call it receives and keeps the last one.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public object[] lastCall { get; private set; }

        /// <summary>
        /// Prints the method and its arguments, a byte array as its length.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            lastCall = new object[] { methodName }.Concat(args).ToArray();
            Console.WriteLine("Android " + methodName + ": "
                + string.Join(", ", args.Select(a => a is byte[] bytes ? bytes.Length + " bytes" : a)));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();

        public AndroidJavaClass(string className)
        {
        }

        /// <summary>
        /// Every static field answers the one activity.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)activity;
        }
    }
}
