/*
 * Builds a fixed, read-only list of selectable machines from the machine database. The constructor
 * runs one query for rows whose type_name starts with "Overedger", turns each row into a
 * McDbMcListItem and wraps the result so it cannot change afterward. The database must be open
 * while the constructor runs; the finished list no longer uses it. XML loading and saving are
 * refused with NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Machine
{

    public class McDbMcList : IMcList, IDataContract
    {
        private readonly ReadOnlyCollection<IMcListItem> mcList;

        public McDbMcList([NotNull] MachineDataBase db)
        {
            if (db == null)
            {
                throw new ArgumentNullException("Database is null");
            }

            // LIKE with a trailing % matches type names by prefix only.
            string query = "select * from machine_database where type_name LIKE 'Overedger%'";
            IEnumerable<DatabaseRecord> machines = db.Execute(query);
            // An empty result is an error rather than an empty list, so a constructed list always
            // holds at least one machine.
            if (!machines.Any())
            {
                throw new ArgumentException("No Machine-Records selected.");
            }

            List<IMcListItem> items = new List<IMcListItem>();
            using (var machineEnumerator = machines.GetEnumerator())
            {
                while (machineEnumerator.MoveNext())
                {
                    var machine = machineEnumerator.Current;

                    // The display name gains the DK number when that text is non-empty: type_name
                    // "Overedger X" with dk_nr 12 becomes "Overedger X - DK 12".
                    string typeName = machine.GetString("type_name");
                    string dkNo = machine.GetString("dk_nr");
                    if (!dkNo.IsNullOrEmpty())
                    {
                        typeName += " - DK " + dkNo;
                    }

                    // A column stored as null has only its null text recorded by the database
                    // reader, so any typed getter here throws ApplicationException for it, and a
                    // single null in these columns stops the whole list. The flag columns read
                    // correctly whether stored as bit or as a whole number, since the reader
                    // stores both kinds as flags.
                    var item = new McDbMcListItem
                    {
                        DalranixMachineID = machine.GetInt("id"),
                        DkNo = machine.GetInt("dk_nr"),
                        TypeName = typeName,
                        CPU = machine.GetString("cpu"),

                        SysCount = machine.GetInt("sys_count"),
                        SysDistance = machine.GetDouble("sys_distance"),
                        NBWidth = machine.GetDouble("nb_width"),

                        Tandem = machine.GetBool("machine_tandem"),
                        SetupTyp1 = machine.GetBool("setup_typ_1"),
                        SetupTyp2 = machine.GetBool("setup_typ_2")
                    };

                    items.Add(item);
                }
            }

            this.mcList = new ReadOnlyCollection<IMcListItem>(items);
        }

        public ReadOnlyCollection<IMcListItem> PossibleDalranixMachines
        {
            get
            {
                return this.mcList;
            }
        }

        public bool Load(XElement node)
        {
            throw new NotSupportedException();
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            throw new NotSupportedException();
        }
    }

    public class McDbMcListItem : IMcListItem
    {
        public int DalranixMachineID { get; set; }

        public int DkNo { get; set; }

        public string TypeName { get; set; }

        public string CPU { get; set; }

        public int SysCount { get; set; }

        public double SysDistance { get; set; }

        public double NBWidth { get; set; }

        public bool Tandem { get; set; }

        public bool SetupTyp1 { get; set; }

        public bool SetupTyp2 { get; set; }
    }
}
