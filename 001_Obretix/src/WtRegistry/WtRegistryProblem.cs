/*
 * Describes one registry finding from a scanner and what the processor must do about it. It stores
 * the hive, key path, value name, the data seen during the scan, the action and the problem type.
 * Its own fields are set only in the constructor and exposed read-only. It also fills the
 * inherited Path and kind so it can be listed beside other Windows items.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;

using Obretix;

namespace WtRegistry
{
    public class WtRegistryProblem : WtWindowsElement
    {
        private string mKeyPath;
        private string mKeyValue;
        private WtRegistryActionType mActionType;
        private WtRegistryProblemType mProblemType;
        /// <summary>
        /// Data read at scan time, used for display in ToString; the processor's delete methods do
        /// not read it.
        /// </summary>
        private object mOldValue;
        private object mNewValue;
        private RegistryKey mSection;

        public WtRegistryProblem(RegistryKey section,
            string keyPath,
            string keyValue,
             object oldvalue,
             WtRegistryActionType actionType,
             WtRegistryProblemType problemType)
        {
            mSection = section;
            mKeyPath = keyPath;
            // Name of the value inside the key; the empty string names the default value, and the
            // class scanner passes null when it reports whole keys.
            mKeyValue = keyValue;
            mActionType = actionType;
            mOldValue = oldvalue;
            // No member of this class assigns NewValue anything but this null.
            mNewValue = null;
            mProblemType = problemType;
            Path = KeyPath;
            WinElementType = WinElementTypes.Registry;
        }

        public string KeyPath
        {
            get
            {
                return mKeyPath;
            }
        }

        public WtRegistryActionType ActionType
        {
            get
            {
                return mActionType;
            }
        }

        public string KeyValue
        {
            get
            {
                return mKeyValue;
            }

        }

        public object OldValue
        {
            get
            {
                return mOldValue;
            }
        }

        public object NewValue
        {
            get
            {
                return mNewValue;
            }
        }

        public string SectionDesc
        {
            get
            {
                // RegistryKey.ToString gives the key's name, e.g. HKEY_LOCAL_MACHINE.
                return mSection.ToString();
            }
        }

        /// <summary>
        /// The processor opens KeyPath under this key, so it must be the same hive the scanner
        /// read.
        /// </summary>
        public RegistryKey Section
        {
            get
            {
                return mSection;
            }
        }

        public WtRegistryProblemType ProblemType
        {
            get
            {
                return mProblemType;
            }
        }

        public string ProblemTypeDesc
        {
            get
            {
                return WtRegistryUtils.ProblemTypeToString(mProblemType);
            }
        }

        /// <summary>
        /// Builds multi-line text: type, hive and key first, then lines that depend on the action;
        /// an action outside the three known ones gets a fixed fallback line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder res = new StringBuilder();

            res.Append("Problem type=" + ProblemTypeDesc + "\nSection=" + SectionDesc + "\nKey=" + KeyPath + "\n");

            if (ActionType == WtRegistryActionType.DELETE_KEY)
            {
                res.Append("Action type = DELETE_KEYE\nValue=" + KeyValue + "\nOld Value=" + OldValue);
            }
            else if (ActionType == WtRegistryActionType.DELETE_VALUE)
            {
                res.Append("Action type = DELETE_VALUE\nValue=" + KeyValue + "\nOld Value=" + OldValue);
            }
            else if (ActionType == WtRegistryActionType.CHANGE_VALUE)
            {
                res.Append("Action type = CHANGE_VALUE\nValue=" + KeyValue + "\nOld Value=" + OldValue + "\n New Value=" + NewValue);
            }
            else
            {
                res.Append("bed problem");
            }

            return res.ToString();
        }
    }
}
