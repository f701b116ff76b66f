/*
 * Routes text commands to the init, start and deinit handlers of Mql4FunctionBase and to the Mode
 * series, and sends outgoing commands through mqlBase. RunCommand can run init automatically
 * before the first start or Mode command, and it tracks that with the initialized flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using AccountServices;
using App.Security;
using Text;

namespace DrasaVo.Support
{
    [DebuggerStepThrough]
    public abstract class MqlExecutionBase : Mql4FunctionBase
    {
        private bool autoInit;
        private bool initialized;
        private bool isSuspended;
        public SignalHandler mqlBase;
        private PriceSeries mode;

        public PriceSeries Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public bool AutoInit
        {
            get { return autoInit; }
            set { autoInit = value; }
        }

        public bool IsSuspended
        {
            get { return isSuspended; }
            set { isSuspended = value; }
        }

        /// <summary>
        /// Each parameter becomes its string form, with a fixed table string used for null. The
        /// command and its arguments go to mqlBase as one NamedList, and the request's Footer is
        /// read back after Invoke. A null parameters array sends no arguments.
        /// </summary>
        public string ExecuteCommand(string command, params object[] parameters)
        {
            List<string> arguments = new List<string>();
            if (parameters != null)
            {
                foreach (object parameter in parameters)
                {
                    if (parameter == null)
                        arguments.Add(StringTable.GetString7());
                    else
                        arguments.Add(parameter.ToString());
                }
            }

            NamedList request = new NamedList(command, arguments);
            mqlBase.Invoke(request);
            return request.Footer;
        }

        public string RunCommand(string command, List<string> arguments)
        {
            // While suspended, every command returns a fixed table string and no handler runs.
            if (isSuspended)
                return StringTable.GetString235();

            // The command is lowercased before it is compared with each table string.
            string name = command.ToLower();

            if (name == StringTable.GetString421())
            {
                // With AutoInit set, the first start or Mode command runs the init handler once
                // and discards its result.
                if (autoInit && !initialized)
                {
                    base.InitHandler.Invoke();
                    initialized = true;
                }
                return base.StartHandler.Invoke().ToString();
            }

            if (name == StringTable.GetString422())
            {
                // An explicit init also sets the flag, so auto-init will not run init again.
                initialized = true;
                return base.InitHandler.Invoke().ToString();
            }

            if (name == StringTable.GetString423())
            {
                // Deinit leaves initialized set, so a later start does not auto-init again.
                return base.DeinitHandler.Invoke().ToString();
            }

            if (name == StringTable.GetString424())
            {
                if (autoInit && !initialized)
                {
                    base.InitHandler.Invoke();
                    initialized = true;
                }
                return Mode.Invoke().ToString();
            }

            throw new Exception(StringTable.GetString425());
        }
    }
}
