/*
 * Holds a fixed table of 32 achievement records and serves it through one shared instance.
 * AchievementID builds every AchievementIDRow in its private constructor, in the same order as the
 * rowIds enum and the rowNames array, so an enum value's ordinal doubles as the list index.
 * Callers reach the table through Instance, fetch a row with GetRow by enum value or by name, then
 * read one column with GetStringData or all of them with ToString. Every value, counts and flags
 * included, is stored as a string for the caller to parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleFu {
    /// <summary>
    /// Marked serializable so Unity's serializer can store a row and its public fields when it sits
    /// in a serialized field.
    /// </summary>
    [Serializable]
    public class AchievementIDRow {
        
        /// <summary>
        /// Key of the row, spelled like a rowIds member such as "ACH01".
        /// </summary>
        public string _ROWNAME; 
        public string _NAME; 
        public string _DESCRIPTION; 
        /// <summary>
        /// Goal count kept as text, such as "5"; callers parse it, as they do the reward points
        /// below.
        /// </summary>
        public string _TARGETPROGRESS; 
        public string _REWARDPOINTS; 
        public string _GOOGLEPLAYID; 
        /// <summary>
        /// Holds the text "TRUE" or "FALSE" in every row the table builds.
        /// </summary>
        public string _GOOGLEPLAYINCREMENTAL; 
        
        /// <summary>
        /// Copies each argument into the field of the same name. Because all seven parameters are
        /// strings, swapping two arguments still compiles, so callers must keep this order.
        /// </summary>
        public AchievementIDRow (string __ROWNAME, string __NAME, string __DESCRIPTION, string __TARGETPROGRESS, string __REWARDPOINTS, string __GOOGLEPLAYID, string __GOOGLEPLAYINCREMENTAL) {
            _ROWNAME = __ROWNAME;
            _NAME = __NAME;
            _DESCRIPTION = __DESCRIPTION;
            _TARGETPROGRESS = __TARGETPROGRESS;
            _REWARDPOINTS = __REWARDPOINTS;
            _GOOGLEPLAYID = __GOOGLEPLAYID;
            _GOOGLEPLAYINCREMENTAL = __GOOGLEPLAYINCREMENTAL;
        }
        
        /// <summary>
        /// Returns one column of the row as text, chosen by column name without the leading
        /// underscore.
        /// </summary>
        public string GetStringData(string colID){
            
            string temp = string.Empty;
            
            // Upper-casing makes the lookup case-insensitive, so "name" or "Name" both reach the
            // NAME case. A name that matches no case leaves temp at string.Empty, which is what
            // the caller gets back.
            switch (colID.ToUpper()) {
                
                case "ROWNAME" : temp = _ROWNAME.ToString(); break;
                    
                case "NAME" : temp = _NAME.ToString(); break;
                    
                case "DESCRIPTION" : temp = _DESCRIPTION.ToString(); break;
                    
                case "TARGETPROGRESS" : temp = _TARGETPROGRESS.ToString(); break;
                    
                case "REWARDPOINTS" : temp = _REWARDPOINTS.ToString(); break;
                    
                case "GOOGLEPLAYID" : temp = _GOOGLEPLAYID.ToString(); break;
                    
                case "GOOGLEPLAYINCREMENTAL" : temp = _GOOGLEPLAYINCREMENTAL.ToString(); break;
                
            }
            return temp;
        }
        
        /// <summary>
        /// Builds one line with every column in declaration order, for example "{ROWNAME : ACH01}
        /// {NAME : Caught 5 Soccer Balls} ..." with a space after each closing brace, including the
        /// last.
        /// </summary>
        public override string ToString() {
            string returnString = string.Empty;
            returnString += "{ROWNAME : " + _ROWNAME.ToString() + "} ";
            returnString += "{NAME : " + _NAME.ToString() + "} ";
            returnString += "{DESCRIPTION : " + _DESCRIPTION.ToString() + "} ";
            returnString += "{TARGETPROGRESS : " + _TARGETPROGRESS.ToString() + "} ";
            returnString += "{REWARDPOINTS : " + _REWARDPOINTS.ToString() + "} ";
            returnString += "{GOOGLEPLAYID : " + _GOOGLEPLAYID.ToString() + "} ";
            returnString += "{GOOGLEPLAYINCREMENTAL : " + _GOOGLEPLAYINCREMENTAL.ToString() + "} ";
            return returnString;
        }
    }

    /// <summary>
    /// Sealed with a private constructor, so the only instance is the one exposed through Instance.
    /// </summary>
    public sealed class AchievementID {
        
        /// <summary>
        /// Parallel to rowIds and Rows: entry i is the key of the row at Rows[i], so "ACH01" sits
        /// at index 0.
        /// </summary>
        public string[] rowNames = new string[]{"ACH01", "ACH02", "ACH03", "ACH04", "ACH05", "ACH06", "ACH07", "ACH08", "ACH09", "ACH10", "ACH11", "ACH12", "ACH13", "ACH14", "ACH15", "ACH16", "ACH17", "ACH18", "ACH19", "ACH20", "ACH21", "ACH22", "ACH23", "ACH24", "ACH25", "ACH26", "ACH27", "ACH28", "ACH29", "ACH30", "ACH31", "ACH32"};
        
        /// <summary>
        /// GetRow casts a member to int and uses it as the list index, so members must stay in the
        /// same order as the Rows.Add calls; ACH05 has ordinal 4 and reaches the fifth row added.
        /// </summary>
        public enum rowIds {
            ACH01,
            ACH02,
            ACH03,
            ACH04,
            ACH05,
            ACH06,
            ACH07,
            ACH08,
            ACH09,
            ACH10,
            ACH11,
            ACH12,
            ACH13,
            ACH14,
            ACH15,
            ACH16,
            ACH17,
            ACH18,
            ACH19,
            ACH20,
            ACH21,
            ACH22,
            ACH23,
            ACH24,
            ACH25,
            ACH26,
            ACH27,
            ACH28,
            ACH29,
            ACH30,
            ACH31,
            ACH32
        }
        
        /// <summary>
        /// Filled once by the constructor. Removing, inserting or reordering entries would shift
        /// the indexes GetRow relies on.
        /// </summary>
        public List<AchievementIDRow> Rows = new List<AchievementIDRow>();
        
        /// <summary>
        /// Runs once, when the nested holder initializes its static field, and adds rows in exactly
        /// the rowIds order.
        /// </summary>
        private AchievementID() {
            
            Rows.Add(new AchievementIDRow("ACH01", "Caught 5 Soccer Balls", "Caught 5 Soccer Balls", "5", "5", "GOOGLE_PLAY_ACHIEVEMENT_ID_01", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH02", "Hold First Ball", "Hold First Ball", "1", "10", "GOOGLE_PLAY_ACHIEVEMENT_ID_02", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH03", "Get First World Cup", "Get First World Cup", "1", "100", "GOOGLE_PLAY_ACHIEVEMENT_ID_03", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH04", "Play 1 Min Mode", "Play 1 Min Mode", "1", "20", "GOOGLE_PLAY_ACHIEVEMENT_ID_04", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH05", "Caught 10 Soccer Balls", "Caught 10 Soccer Balls", "10", "20", "GOOGLE_PLAY_ACHIEVEMENT_ID_05", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH06", "Hold 3 Combo Balls", "Hold 3 Combo Balls", "3", "20", "GOOGLE_PLAY_ACHIEVEMENT_ID_06", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH07", "First Continue", "First Continue", "1", "20", "GOOGLE_PLAY_ACHIEVEMENT_ID_07", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH08", "Collect 100 Coins", "Collect 100 Coins", "100", "10", "GOOGLE_PLAY_ACHIEVEMENT_ID_08", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH09", "Caught 50 Soccer Balls", "Caught 50 Soccer Balls", "50", "50", "GOOGLE_PLAY_ACHIEVEMENT_ID_09", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH10", "Win 4 World Cups", "Win 4 World Cups", "4", "500", "GOOGLE_PLAY_ACHIEVEMENT_ID_10", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH11", "Play 3 Min Mode", "Play 3 Min Mode", "1", "20", "GOOGLE_PLAY_ACHIEVEMENT_ID_11", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH12", "Hold 5 Combo Balls", "Hold 5 Combo Balls", "5", "100", "GOOGLE_PLAY_ACHIEVEMENT_ID_12", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH13", "Collect 500 Coins", "Collect 500 Coins", "500", "50", "GOOGLE_PLAY_ACHIEVEMENT_ID_13", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH14", "Caught 100 Soccer Balls", "Caught 100 Soccer Balls", "100", "100", "GOOGLE_PLAY_ACHIEVEMENT_ID_14", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH15", "Caught 200 Soccer Balls", "Caught 200 Soccer Balls", "200", "200", "GOOGLE_PLAY_ACHIEVEMENT_ID_15", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH16", "Win 8 World Cups", "Win 8 World Cups", "8", "2000", "GOOGLE_PLAY_ACHIEVEMENT_ID_16", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH17", "Play 5 Min Mode", "Play 5 Min Mode", "1", "20", "GOOGLE_PLAY_ACHIEVEMENT_ID_17", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH18", "Hold 10 Combo Balls", "Hold 10 Combo Balls", "10", "500", "GOOGLE_PLAY_ACHIEVEMENT_ID_18", "FALSE"));
            
            Rows.Add(new AchievementIDRow("ACH19", "Collect 1,000 Coins", "Collect 1,000 Coins", "1000", "100", "GOOGLE_PLAY_ACHIEVEMENT_ID_19", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH20", "Collect 2,000 Coins", "Collect 2,000 Coins", "2000", "200", "GOOGLE_PLAY_ACHIEVEMENT_ID_20", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH21", "Caught 500 Soccer Balls", "Caught 500 Soccer Balls", "500", "500", "GOOGLE_PLAY_ACHIEVEMENT_ID_21", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH22", "Caught 1,000 Soccer Balls", "Caught 1,000 Soccer Balls", "1000", "1000", "GOOGLE_PLAY_ACHIEVEMENT_ID_22", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH23", "Win 16 World Cups", "Win 16 World Cups", "16", "10000", "GOOGLE_PLAY_ACHIEVEMENT_ID_23", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH24", "Hold 20 Combo Balls", "Hold 20 Combo Balls", "20", "2000", "GOOGLE_PLAY_ACHIEVEMENT_ID_24", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH25", "Collect 5,000 Coins", "Collect 5,000 Coins", "5000", "500", "GOOGLE_PLAY_ACHIEVEMENT_ID_25", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH26", "Collect 10,000 Coins", "Collect 10,000 Coins", "10000", "1000", "GOOGLE_PLAY_ACHIEVEMENT_ID_26", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH27", "Caught 2,000 Soccers Balls", "Caught 2,000 Soccers Balls", "2000", "2000", "GOOGLE_PLAY_ACHIEVEMENT_ID_27", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH28", "Win All 32 World Cups", "Win All 32 World Cups", "32", "30000", "GOOGLE_PLAY_ACHIEVEMENT_ID_28", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH29", "Hold 30 Combo Balls", "Hold 30 Combo Balls", "30", "5000", "GOOGLE_PLAY_ACHIEVEMENT_ID_29", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH30", "Collect 50,000 Coins", "Collect 50,000 Coins", "10000", "5000", "GOOGLE_PLAY_ACHIEVEMENT_ID_30", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH31", "Caught 5,000 Soccers Balls", "Caught 5,000 Soccers Balls", "5000", "10000", "GOOGLE_PLAY_ACHIEVEMENT_ID_31", "TRUE"));
            
            Rows.Add(new AchievementIDRow("ACH32", "Collect 100,000 Coins", "Collect 100,000 Coins", "10000", "10000", "GOOGLE_PLAY_ACHIEVEMENT_ID_32", "TRUE"));
            
        }
        
        /// <summary>
        /// Holder class for lazy creation: the CLR initializes its static field the first time
        /// Instance reads it, and does so once, even under concurrent access.
        /// </summary>
        class NestedAchievementID {
            /// <summary>
            /// An explicit static constructor keeps the type from being marked beforefieldinit, so
            /// the instance is not built before its first use.
            /// </summary>
            static NestedAchievementID() { }
            internal static readonly AchievementID instance = new AchievementID();
        }
        
        /// <summary>
        /// Every caller gets the same object, so changes made to Rows through it are seen
        /// everywhere.
        /// </summary>
        public static AchievementID Instance {
            get {
                return NestedAchievementID.instance;
            }
        }
        
        /// <summary>
        /// Looks up a row by casting the enum value to its ordinal and indexing Rows, for example
        /// rowIds.ACH03 becomes index 2.
        /// </summary>
        public AchievementIDRow GetRow(rowIds rowID) {
            AchievementIDRow returnRow = null;
            try {
                returnRow = Rows[((int)(rowID))];
            }
            catch (System.Collections.Generic.KeyNotFoundException ex) {
                Debug.LogError((rowID + (" not found: " + ex.Message)));
            }
            return returnRow;
        }
        
        /// <summary>
        /// Looks up a row by the text name of a rowIds member, returning null and logging an error
        /// when the lookup throws an ArgumentException.
        /// </summary>
        public AchievementIDRow GetRow(string rowString) {
            AchievementIDRow returnRow = null;
            try {
                // Enum.Parse is case-sensitive here, so "ach05" does not match; "ACH05" parses to
                // ordinal 4 and returns the fifth row. A numeric string such as "3" also parses,
                // to the member with value 3, ACH04.
                returnRow = Rows[((int)(Enum.Parse(typeof(rowIds), rowString)))];
            }
            catch (System.ArgumentException) {
                // ArgumentNullException and ArgumentOutOfRangeException both derive from
                // ArgumentException, so a null name or a number past the last row also ends here
                // and returns null.
                Debug.LogError((rowString + " is not a member of the rowIds enumeration."));
            }
            return returnRow;
        }
    }
}
