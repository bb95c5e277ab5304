/*
 * Scans the raw process arguments for preference switches, stores the key, type and value in
 * fields of a lazily created shared instance, and then hands them to caller-supplied callbacks. A
 * switch may be written as name=value in one argument, or as the name followed by its value in the
 * next argument. The command and getpref switches take the rest of the command line as their value
 * and stop the scan. After the loop, the set callback runs if a key was seen, and the get callback
 * runs if getpref was seen.
 */
using System;

namespace valrerel.common.windows.PrefsCommandLine
{
    public class PrefsCommandLine
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PrefsCommandLine));


        private static PrefsCommandLine instance;
        public static PrefsCommandLine Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PrefsCommandLine();
                }
                return instance;
            }

            set
            {
                instance = value;
            }
        }

        private PrefsCommandLine()
        {
        }

        public string pref_key;
        public Type pref_type;
        public string pref_value;
        public bool IsSetPref = false;
        public bool IsGetPref = false;


        /// <summary>
        /// actionGetKeyValue may be null, in which case getpref is still parsed but nothing is
        /// called.
        /// </summary>
        public void ParseCommandLine(Action<string, string, Type> actionSetKey, Action<string> actionGetKeyValue = null)
        {
            var args = Environment.GetCommandLineArgs();
            bool canbrake = false;
            // Index 0, the executable path, is scanned too but matches no case.
            for (int i = 0; i < args.Length && !canbrake; i++)
            {
                try
                {
                    string argsOpt = args[i];
                    string argsVal = "";
                    try //,pref_key=new,pref_type=string,pref_value=helloworld""
                    {
                        // On the last argument this index is out of range; the exception is
                        // swallowed and the value stays empty.
                        argsVal = args[i + 1];
                    }
                    catch (Exception)
                    {
                    }

                    // Splits at the first "=", so pref_value=a=b gives option pref_value and value
                    // a=b; a leading "=" at index 0 is not split.
                    if (args[i].IndexOf("=", StringComparison.Ordinal) > 0)
                    {
                        argsOpt = args[i].Substring(0, args[i].IndexOf("=", StringComparison.Ordinal));
                        argsVal = args[i].Substring(args[i].IndexOf("=", StringComparison.Ordinal) + 1);
                    }

                    // Names are compared case-sensitively; unknown arguments fall through,
                    // including values already consumed as the previous switch's value.
                    switch (argsOpt)
                    {
                        case "pref_key":
                            pref_key = argsVal;
                            IsSetPref = true;
                            break;
                        case "pref_type":
                            // An unrecognized type name leaves pref_type as it was, which is null
                            // if it was never set.
                            switch (argsVal)
                            {
                                case "string":
                                    pref_type = typeof(string);
                                    break;
                                case "boolean":
                                    pref_type = typeof(Boolean);
                                    break;
                                case "long":
                                    pref_type = typeof(long);
                                    break;
                                case "int":
                                    pref_type = typeof(int);
                                    break;
                                case "string[]":
                                    pref_type = typeof(string[]);
                                    break;
                            }
                            break;
                        case "pref_value":
                            pref_value = argsVal;
                            break;
                        case "command":
                            //import cert may have =,so paret it
                            pref_key = "command";
                            var tmpargs = String.Join(" ", Environment.GetCommandLineArgs());
                            // Takes everything after the option name and one separator character
                            // in the space-joined line: for "app.exe command=import x" that is
                            // "import x", keeping any "=" inside it.
                            pref_value = tmpargs.Substring(
                                tmpargs.IndexOf(argsOpt, StringComparison.InvariantCultureIgnoreCase) + argsOpt.Length + 1);
                            IsSetPref = true;
                            // Stops the loop so the remaining words are not parsed as switches.
                            canbrake = true;
                            break;

                        case "getpref":
                            //import cert may have =,so paret it
                            pref_key = "getpref";
                            var tmpargsGet = String.Join(" ", Environment.GetCommandLineArgs());
                            pref_value = tmpargsGet.Substring(
                                tmpargsGet.IndexOf(argsOpt, StringComparison.InvariantCultureIgnoreCase) + argsOpt.Length + 1);
                            IsGetPref = true;
                            canbrake = true;
                            break;

                    }
                }
                catch (Exception)
                {
                }
            }
            // Set runs before get, and both can run if pref_key appeared before getpref.
            if (IsSetPref)
            {
                actionSetKey.Invoke(pref_key,pref_value,pref_type);
            }
            if(IsGetPref)
            {
                actionGetKeyValue?.Invoke(pref_value);
            }
        }
    }
}
