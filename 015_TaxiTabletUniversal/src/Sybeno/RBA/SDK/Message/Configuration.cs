/*
 * Models the payloads of RBA commands 60 (write configuration parameters) and 61 (read them), each
 * as a Request and Response pair deriving from BaseMessage. Config carries a group and index pair,
 * and ConfigValue adds the parameter value. The requests and the 61 response hold lists of these.
 * Each WriteTo lays an entry out as group, group separator and index, plus another group separator
 * and the value where there is one, with a field separator between entries. ReadFrom rebuilds the
 * list by reading fields until the reader has no more data, and responses begin with a
 * single-digit status cast to StatusEnum.
 */
using System.Collections.Generic;
using System.Text;

namespace Sybeno.RBA.SDK.Message
{
    /// <summary> 
    /// Commands = 60,61: Write Params, Read Params 
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// This is the single-digit status shared by the 60 and 61 responses, and the numbers are
        /// exactly what ReadFrom casts from and WriteTo emits. A digit with no member, such as 6,
        /// still casts to an unnamed StatusEnum value rather than failing.
        /// </summary>
        public enum StatusEnum
        {
            Failed = 1,
            Successful = 2,
            InvalidIDs = 3,
            NotUpdated = 4,
            WrongFormat = 5,
            CannotBeExecuted = 9,
        }

        /// <summary>
        /// Identifies one parameter by group and index. It is used alone in the 61 request, which
        /// names parameters without values, and as the base of ConfigValue wherever a value travels
        /// with it.
        /// </summary>
        public class Config
        {
            /// <summary> 
            /// Group number (parameter set) containing the parameter to configure. For example, “7” is the Group number for Store & Forward transaction configurations. 
            /// You cannot use this command to write or read the 24 (administration) parameter group.   
            /// </summary> 
            public string GroupNumber { set; get; }

            /// <summary> 
            /// Value group index. For example, “7” is the Group number for Store & Forward transaction configurations and “0001” is the index number for 
            /// the Enable/Disable (1=Enable, 0=Disable) parameter in the Group 7 parameter set. The Secure Device operator guide lists the group and index 
            /// number for each software-configurable parameter in the terminal. 
            /// </summary> 
            public string IndexNumber { set; get; }

            public Config()
            { }
        }

        /// <summary>
        /// Adds the parameter value in Param. The 60 request and the 61 response write and read
        /// each of these entries as three parts.
        /// </summary>
        public class ConfigValue : Config
        {
            /// <summary> 
            /// The index number of the relevant parameter in the group number, for example “0003” for “Top Line Printable (append spaces on the right)” 
            /// worth of printer configuration.   
            /// </summary> 
            public string Param { set; get; }

            public ConfigValue() : base()
            { }
        }

        /// <summary> 
        /// Command = 60: Update Configuration Parameters 
        /// </summary>
        public class x60_Write
        {
            [RBAMessage("60.")]
            public class Request : BaseMessage, IRBARequest
            {
                /// <summary>
                /// Starts empty so Add works on a new request without setting Configs first.
                /// Assigning Configs replaces the list that Add and WriteTo then use.
                /// </summary>
                private List<ConfigValue> _configs = new List<ConfigValue>();
                public List<ConfigValue> Configs
                {
                    get { return _configs; }
                    set { _configs = value; }
                }

                /// <summary>
                /// Appends one entry, and WriteTo sends entries in this same call order. Duplicate
                /// group and index pairs are kept as separate entries.
                /// </summary>
                public void Add(string group, string index, string param)
                {
                    ConfigValue cv = new ConfigValue()
                    {
                        GroupNumber = group,
                        IndexNumber = index,
                        Param = param
                    };
                    _configs.Add(cv);
                }

                /// <summary>
                /// Each pass takes three ReadStringField results as group, index and param, and the
                /// loop ends once reader.More is false. Parsed entries are appended after any
                /// already in the list.
                /// </summary>
                protected override void ReadFrom(RBAByteReader reader)
                {
                    while (reader.More)
                    {
                        ConfigValue sv = new ConfigValue()
                        {
                            GroupNumber = reader.ReadStringField(),
                            IndexNumber = reader.ReadStringField(),
                            Param = reader.ReadStringField()
                        };
                        _configs.Add(sv);
                    }
                }

                /// <summary>
                /// Entries (7, 0001, 1) and (7, 0003, 0) go out as 7 GS 0001 GS 1 FS 7 GS 0003 GS
                /// 0, with GS and FS the group and field separators. The fst flag puts FS only
                /// between entries, so an empty list writes nothing.
                /// </summary>
                protected override void WriteTo(RBAByteWriter writer)
                {
                    bool fst = true;
                    foreach (var sv in Configs)
                    {
                        if (!fst)
                        {
                            writer.WriteFieldSeperator();
                        }
                        fst = false;
                        writer.Write(sv.GroupNumber);
                        writer.WriteGroupSeperator();
                        writer.Write(sv.IndexNumber);
                        writer.WriteGroupSeperator();
                        writer.Write(sv.Param);
                    }
                }

                /// <summary> 
                ///  Output BaseMessage as a string 
                /// </summary>
                /// <returns> 
                /// BaseMessage as a string 
                /// </returns> 
                public override string ToString()
                {
                    // Produces a log line such as "7_0001 = 1, 7_0003 = 0, " with a trailing comma
                    // and space, and an empty list gives an empty string.
                    StringBuilder str = new StringBuilder();
                    foreach (var sv in Configs)
                    {
                        str.AppendFormat("{0}_{1} = {2}, ", sv.GroupNumber, sv.IndexNumber, sv.Param);
                    }
                    return str.ToString();
                }
            }

            [RBAMessage("60.")]
            public class Response : BaseMessage, IRBAResponse
            {
                private StatusEnum _status;
                public StatusEnum Status
                {
                    get { return _status; }
                    set { _status = value; }
                }

                /// <summary>
                /// Reads exactly one digit, so 2 becomes Successful, and nothing after it is read.
                /// </summary>
                protected override void ReadFrom(RBAByteReader reader)
                {
                    Status = (StatusEnum)reader.ReadDecimalFixed(1);
                }

                protected override void WriteTo(RBAByteWriter writer)
                {
                    writer.Write((decimal)Status, 1);
                }
            }
        }


        /// <summary>
        /// Command = 61: Read Configuration Parameters
        /// </summary>
        public class x61_Read
        {
            [RBAMessage("61.")]
            public class Request : BaseMessage, IRBARequest
            {
                /// <summary>
                /// Holds only group and index pairs, because a read request names parameters
                /// without values.
                /// </summary>
                private List<Config> _configs = new List<Config>();
                public List<Config> Configs
                {
                    get { return _configs; }
                    set { _configs = value; }
                }

                public void Add(string group, string index)
                {
                    Config cv = new Config()
                    {
                        GroupNumber = group,
                        IndexNumber = index
                    };
                    _configs.Add(cv);
                }

                /// <summary>
                /// Uses the same loop as the 60 request but takes two fields per entry, group then
                /// index.
                /// </summary>
                protected override void ReadFrom(RBAByteReader reader)
                {
                    while (reader.More)
                    {
                        Config sv = new Config()
                        {
                            GroupNumber = reader.ReadStringField(),
                            IndexNumber = reader.ReadStringField()
                        };
                        _configs.Add(sv);
                    }
                }

                /// <summary>
                /// Pairs (7, 0001) and (2, 0003) are written as 7 GS 0001 FS 2 GS 0003.
                /// </summary>
                protected override void WriteTo(RBAByteWriter writer)
                {
                    bool fst = true;
                    foreach (var sv in Configs)
                    {
                        if (!fst)
                        {
                            writer.WriteFieldSeperator();
                        }
                        fst = false;
                        writer.Write(sv.GroupNumber);
                        writer.WriteGroupSeperator();
                        writer.Write(sv.IndexNumber);
                    }
                }

                /// <summary> 
                ///  Output BaseMessage as a string 
                /// </summary>
                /// <returns> 
                /// BaseMessage as a string 
                /// </returns> 
                public override string ToString()
                {
                    StringBuilder str = new StringBuilder();
                    foreach (var sv in Configs)
                    {
                        str.AppendFormat("{0}_{1}, ", sv.GroupNumber, sv.IndexNumber);
                    }
                    return str.ToString();
                }
            }


            [RBAMessage("61.")]
            public class Response : BaseMessage, IRBAResponse
            {
                private StatusEnum _status;
                public StatusEnum Status
                {
                    get { return _status; }
                    set { _status = value; }
                }

                /// <summary>
                /// Holds the parameter values the terminal returns, in the order they are received.
                /// The list is empty until ReadFrom fills it or a caller adds entries.
                /// </summary>
                private List<ConfigValue> _configs = new List<ConfigValue>();
                public List<ConfigValue> Configs
                {
                    get { return _configs; }
                    set { _configs = value; }
                }

                /// <summary>
                /// The status digit comes first, followed by triples of group, index and value
                /// until the payload ends. A response carrying only the status leaves Configs
                /// empty.
                /// </summary>
                protected override void ReadFrom(RBAByteReader reader)
                {
                    Status = (StatusEnum)reader.ReadDecimalFixed(1);
                    while (reader.More)
                    {
                        ConfigValue sv = new ConfigValue()
                        {
                            GroupNumber = reader.ReadStringField(),
                            IndexNumber = reader.ReadStringField(),
                            Param = reader.ReadStringField()
                        };
                        _configs.Add(sv);
                    }
                }

                protected override void WriteTo(RBAByteWriter writer)
                {
                    // The status is written with no separator before the first entry, matching
                    // ReadFrom, which reads it as a fixed one-digit width rather than as a field.
                    writer.Write((decimal)Status, 1);
                    bool fst = true;
                    foreach (var sv in Configs)
                    {
                        if (!fst)
                        {
                            writer.WriteFieldSeperator();
                        }
                        fst = false;
                        writer.Write(sv.GroupNumber);
                        writer.WriteGroupSeperator();
                        writer.Write(sv.IndexNumber);
                        writer.WriteGroupSeperator();
                        writer.Write(sv.Param);
                    }
                }

                /// <summary> 
                ///  Output BaseMessage as a string 
                /// </summary>
                /// <returns> 
                /// BaseMessage as a string 
                /// </returns> 
                public override string ToString()
                {
                    StringBuilder str = new StringBuilder();
                    foreach (var sv in Configs)
                    {
                        str.AppendFormat("{0}_{1} = {2}, ", sv.GroupNumber, sv.IndexNumber, sv.Param);
                    }
                    return str.ToString();
                }
            }
        }
    }
}
