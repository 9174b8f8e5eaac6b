/*
 * Holds one row keyed by an integer ID that pairs a text description with a float value for each
 * of a long list of three-letter columns, plus TIER and MULTIPLE. The row is filled either
 * positionally by the constructor or by OnSetData reading one SQLiteQuery row by column name.
 * GetInstance supplies the blank instance for that second path, and GetKey1Type reports int as the
 * key type. Column names and property names are the same strings, so a column added to the table
 * needs a matching parameter, property, constructor assignment and OnSetData line.
 */
namespace MyData.Data {
    /// <summary>
    /// Single-key row from ASingleKeyData with ID alone as the key. This class offers no way to
    /// pick a value by a code string; each code is its own property.
    /// </summary>
    public class RV3_CashFXList : ASingleKeyData {
        /// <summary>
        /// Used by GetInstance. Every float stays 0f and Desc stays null until OnSetData runs.
        /// </summary>
        public RV3_CashFXList() { }

        /// <summary>
        /// Takes ID, then Desc, then the per-code values in the same order as the properties (which
        /// is not alphabetical), then TIER and MULTIPLE. With this many float parameters in a row,
        /// a call site that slips by one position still compiles and shifts every later value.
        /// </summary>
        public RV3_CashFXList(int ID, string Desc, float GRC, float ZAF, float NLD, float NOR, float NZL, float TWN, float KOR, float DNK, float DEU, float RUS, float LBN, float ROU, float LUX, float LTU, float MYS, float MEX, float MAR, float USA, float VEN, float VNM, float BEL, float BOL, float BGR, float SAU, float CYP, float SWE, float CHE, float ESP, float SVK, float SVN, float SGP, float ARE, float IRL, float EST, float GBR, float AUS, float AUT, float UKR, float ISR, float EGY, float ITA, float IND, float IDN, float JPN, float CZE, float CHL, float CAN, float CRI, float COL, float THA, float TUR, float PAK, float PER, float PRT, float POL, float FRA, float FIN, float PHL, float HUN, float HKG, float BRA, float TIER, float MULTIPLE) {
            // this. selects the property over the same-named parameter; without it the property
            // would keep its default.
            this.ID = ID;
            this.Desc = Desc;
            this.GRC = GRC;
            this.ZAF = ZAF;
            this.NLD = NLD;
            this.NOR = NOR;
            this.NZL = NZL;
            this.TWN = TWN;
            this.KOR = KOR;
            this.DNK = DNK;
            this.DEU = DEU;
            this.RUS = RUS;
            this.LBN = LBN;
            this.ROU = ROU;
            this.LUX = LUX;
            this.LTU = LTU;
            this.MYS = MYS;
            this.MEX = MEX;
            this.MAR = MAR;
            this.USA = USA;
            this.VEN = VEN;
            this.VNM = VNM;
            this.BEL = BEL;
            this.BOL = BOL;
            this.BGR = BGR;
            this.SAU = SAU;
            this.CYP = CYP;
            this.SWE = SWE;
            this.CHE = CHE;
            this.ESP = ESP;
            this.SVK = SVK;
            this.SVN = SVN;
            this.SGP = SGP;
            this.ARE = ARE;
            this.IRL = IRL;
            this.EST = EST;
            this.GBR = GBR;
            this.AUS = AUS;
            this.AUT = AUT;
            this.UKR = UKR;
            this.ISR = ISR;
            this.EGY = EGY;
            this.ITA = ITA;
            this.IND = IND;
            this.IDN = IDN;
            this.JPN = JPN;
            this.CZE = CZE;
            this.CHL = CHL;
            this.CAN = CAN;
            this.CRI = CRI;
            this.COL = COL;
            this.THA = THA;
            this.TUR = TUR;
            this.PAK = PAK;
            this.PER = PER;
            this.PRT = PRT;
            this.POL = POL;
            this.FRA = FRA;
            this.FIN = FIN;
            this.PHL = PHL;
            this.HUN = HUN;
            this.HKG = HKG;
            this.BRA = BRA;
            // TIER and MULTIPLE are stored as float like the per-code values; nothing here
            // combines them with those values.
            this.TIER = TIER;
            this.MULTIPLE = MULTIPLE;
        }

        public int ID { get; private set; }
        /// <summary>
        /// Desc is the only string property; every property apart from ID and Desc is float.
        /// </summary>
        public string Desc { get; private set; }
        public float GRC { get; private set; }
        public float ZAF { get; private set; }
        public float NLD { get; private set; }
        public float NOR { get; private set; }
        public float NZL { get; private set; }
        public float TWN { get; private set; }
        public float KOR { get; private set; }
        public float DNK { get; private set; }
        public float DEU { get; private set; }
        public float RUS { get; private set; }
        public float LBN { get; private set; }
        public float ROU { get; private set; }
        public float LUX { get; private set; }
        public float LTU { get; private set; }
        public float MYS { get; private set; }
        public float MEX { get; private set; }
        public float MAR { get; private set; }
        public float USA { get; private set; }
        public float VEN { get; private set; }
        public float VNM { get; private set; }
        public float BEL { get; private set; }
        public float BOL { get; private set; }
        public float BGR { get; private set; }
        public float SAU { get; private set; }
        public float CYP { get; private set; }
        public float SWE { get; private set; }
        public float CHE { get; private set; }
        public float ESP { get; private set; }
        public float SVK { get; private set; }
        public float SVN { get; private set; }
        public float SGP { get; private set; }
        public float ARE { get; private set; }
        public float IRL { get; private set; }
        public float EST { get; private set; }
        public float GBR { get; private set; }
        public float AUS { get; private set; }
        public float AUT { get; private set; }
        public float UKR { get; private set; }
        public float ISR { get; private set; }
        public float EGY { get; private set; }
        public float ITA { get; private set; }
        public float IND { get; private set; }
        public float IDN { get; private set; }
        public float JPN { get; private set; }
        public float CZE { get; private set; }
        public float CHL { get; private set; }
        public float CAN { get; private set; }
        public float CRI { get; private set; }
        public float COL { get; private set; }
        public float THA { get; private set; }
        public float TUR { get; private set; }
        public float PAK { get; private set; }
        public float PER { get; private set; }
        public float PRT { get; private set; }
        public float POL { get; private set; }
        public float FRA { get; private set; }
        public float FIN { get; private set; }
        public float PHL { get; private set; }
        public float HUN { get; private set; }
        public float HKG { get; private set; }
        public float BRA { get; private set; }
        public float TIER { get; private set; }
        public float MULTIPLE { get; private set; }

        /// <summary>
        /// Reads the current row of _query column by column, using the property names as column
        /// names. ID comes through GetInteger, Desc through GetString, and every other value
        /// through GetDouble narrowed to float.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query) {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            // The (float) cast rounds, so a stored 0.1 becomes 0.100000001490116…, close but not
            // exact. A double beyond float range becomes infinity rather than throwing.
            GRC = (float)_query.GetDouble("GRC");
            ZAF = (float)_query.GetDouble("ZAF");
            NLD = (float)_query.GetDouble("NLD");
            NOR = (float)_query.GetDouble("NOR");
            NZL = (float)_query.GetDouble("NZL");
            TWN = (float)_query.GetDouble("TWN");
            KOR = (float)_query.GetDouble("KOR");
            DNK = (float)_query.GetDouble("DNK");
            DEU = (float)_query.GetDouble("DEU");
            RUS = (float)_query.GetDouble("RUS");
            LBN = (float)_query.GetDouble("LBN");
            ROU = (float)_query.GetDouble("ROU");
            LUX = (float)_query.GetDouble("LUX");
            LTU = (float)_query.GetDouble("LTU");
            MYS = (float)_query.GetDouble("MYS");
            MEX = (float)_query.GetDouble("MEX");
            MAR = (float)_query.GetDouble("MAR");
            USA = (float)_query.GetDouble("USA");
            VEN = (float)_query.GetDouble("VEN");
            VNM = (float)_query.GetDouble("VNM");
            BEL = (float)_query.GetDouble("BEL");
            BOL = (float)_query.GetDouble("BOL");
            BGR = (float)_query.GetDouble("BGR");
            SAU = (float)_query.GetDouble("SAU");
            CYP = (float)_query.GetDouble("CYP");
            SWE = (float)_query.GetDouble("SWE");
            CHE = (float)_query.GetDouble("CHE");
            ESP = (float)_query.GetDouble("ESP");
            SVK = (float)_query.GetDouble("SVK");
            SVN = (float)_query.GetDouble("SVN");
            SGP = (float)_query.GetDouble("SGP");
            ARE = (float)_query.GetDouble("ARE");
            IRL = (float)_query.GetDouble("IRL");
            EST = (float)_query.GetDouble("EST");
            GBR = (float)_query.GetDouble("GBR");
            AUS = (float)_query.GetDouble("AUS");
            AUT = (float)_query.GetDouble("AUT");
            UKR = (float)_query.GetDouble("UKR");
            ISR = (float)_query.GetDouble("ISR");
            EGY = (float)_query.GetDouble("EGY");
            ITA = (float)_query.GetDouble("ITA");
            IND = (float)_query.GetDouble("IND");
            IDN = (float)_query.GetDouble("IDN");
            JPN = (float)_query.GetDouble("JPN");
            CZE = (float)_query.GetDouble("CZE");
            CHL = (float)_query.GetDouble("CHL");
            CAN = (float)_query.GetDouble("CAN");
            CRI = (float)_query.GetDouble("CRI");
            COL = (float)_query.GetDouble("COL");
            THA = (float)_query.GetDouble("THA");
            TUR = (float)_query.GetDouble("TUR");
            PAK = (float)_query.GetDouble("PAK");
            PER = (float)_query.GetDouble("PER");
            PRT = (float)_query.GetDouble("PRT");
            POL = (float)_query.GetDouble("POL");
            FRA = (float)_query.GetDouble("FRA");
            FIN = (float)_query.GetDouble("FIN");
            PHL = (float)_query.GetDouble("PHL");
            HUN = (float)_query.GetDouble("HUN");
            HKG = (float)_query.GetDouble("HKG");
            BRA = (float)_query.GetDouble("BRA");
            // TIER is read as a float like its neighbours, so a whole-number value such as 3 comes
            // back as 3f.
            TIER = (float)_query.GetDouble("TIER");
            MULTIPLE = (float)_query.GetDouble("MULTIPLE");
        }

        /// <summary>
        /// Returns a blank instance typed as AData, so the row object can exist before OnSetData
        /// fills it.
        /// </summary>
        public static AData GetInstance() {
            return new RV3_CashFXList();
        }

        /// <summary>
        /// Returns System.Int32 because ID is declared int; the current value of ID does not
        /// matter.
        /// </summary>
        public override System.Type GetKey1Type() {
            return ID.GetType();
        }
    }
}
