/*
 * Edits DESFire key settings in a DevExpress grid bound to the dtAppKeys table, with one row per
 * key holding its type, authentication key, crypto method, diversification algorithm and change
 * key. Callers load rows with InitializeGridKeys or InitializePiccMasterGridMode, and read them
 * back with GetUpdatedAuthKeys, GetUpdatedChangeKeys or GetPiccMasterKey, each of which rebuilds
 * the matching sorted list from the rows. The Load handler fills the OID-keyed lookups of 16-byte,
 * 24-byte and PICC master keys from KeyRef, so KeyRef must be set before the control loads. The
 * editor events use those lookups to limit key choices to the row's crypto method, and let only
 * the master rows change method or diversification, copying changes on the ApplicationMaster row
 * down to the rows after it.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.DESfire;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using ElbetoGlobal.UniversalEncoder.Stubs.DESFireProgrammer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace ELBETO.UniversalProgrammer.DESFireUniversalPlugin
{
    public partial class DESFireKeyGridControl : UserControl
    {
        /// <summary>
        /// Marker for an empty key cell. Row cells are compared against this one instance, so a row
        /// holding it is skipped when keys are collected, and it is always the first combo box
        /// choice.
        /// </summary>
        private Key NoKeySelected = new Key { KeyLabel = Properties.Resources.EncryptionNone };
        /// <summary>
        /// Filled on first read of NxpDefaultTransportKey and reused afterwards, so every row and
        /// combo box item shares one instance.
        /// </summary>
        private Key _defaultTransportKey = null;
        /// <summary>
        /// Number of application key rows, not counting the PiccMaster row. Append raises it and
        /// Remove lowers it, and the AutoAdjust loops use it to find how many rows follow the
        /// ApplicationMaster row.
        /// </summary>
        private int _numApplicationKeys = 4;
        /// <summary>
        /// After InitializeGridKeys these are the caller's own list instances, so the Clear in the
        /// GetUpdated methods also empties the lists the caller passed in.
        /// </summary>
        private SortedList<DESFireKeyType, DESFireFileKey> _activeKeys = new SortedList<DESFireKeyType, DESFireFileKey>();
        private SortedList<DESFireKeyType, DESFireFileKey> _changeKeys = new SortedList<DESFireKeyType, DESFireFileKey>();

        /// <summary>
        /// Lookups keyed by OID, filled once in the Load handler. They decide which keys are
        /// offered and kept for each crypto method: 16-byte keys outside TDES_3K, 24-byte keys
        /// under TDES_3K, and PICC master keys only on the PiccMaster row.
        /// </summary>
        private SortedList<string, Key> _custom16ByteKeys = new SortedList<string, Key>();
        private SortedList<string, Key> _custom24ByteKeys = new SortedList<string, Key>();
        private SortedList<string, Key> _elbetoPiccMasterKeys = new SortedList<string, Key>();

        /// <summary>
        /// Passed by the caller to VerifyAppKeyHasBeenConfigured, which only puts it into its error
        /// messages.
        /// </summary>
        public enum FileKeyType
        {
            Read,
            Write,
            ReadWrite
        }

        public DESFireKeyGridControl()
        {
            InitializeComponent();
            // Binds the grid to the "App Keys" table, so every row added to dtAppKeys shows up as
            // a grid row.
            this.authKeysGridControl.DataSource = dataSet1;
            this.authKeysGridControl.DataMember = "App Keys";
        }

        /// <summary>
        /// Source of the customer keys and PICC master key names read in the Load handler; it has
        /// to be set before the control loads.
        /// </summary>
        public EncoderKeyReference KeyRef { get; set; }

        public int NumApplicationKeys
        {
            get { return _numApplicationKeys; }
            private set { _numApplicationKeys = value; }
        }

        /// <summary>
        /// Reads the column's visibility, so AddKeyToGrid gives master rows the transport key only
        /// while the auth column is shown; set this before calling the Initialize methods.
        /// </summary>
        public bool ShowAuthKey
        {
            get
            {
                return colKey.Visible;
            }
            set
            {
                colKey.Visible = value;
            }
        }

        public bool ShowChangeKey
        {
            get
            {
                return colChangeKey.Visible;
            }
            set
            {
                colChangeKey.Visible = value;
            }
        }

        /// <summary>
        /// The setter is private; InitializeGridKeys replaces the list, and the GetUpdated methods
        /// rebuild it in place.
        /// </summary>
        public SortedList<DESFireKeyType, DESFireFileKey> ActiveKeys
        {
            get { return _activeKeys; }
            private set { _activeKeys = value; }
        }

        public SortedList<DESFireKeyType, DESFireFileKey> ChangeKeys
        {
            get { return _changeKeys; }
            private set { _changeKeys = value; }
        }

        private Key NxpDefaultTransportKey
        {
            get
            {
                if (_defaultTransportKey == null)
                {
                    // The OID is what the key-length checks and combo boxes use to tell this key
                    // apart from the OID-keyed lookups.
                    _defaultTransportKey = new Key { KeyLabel = Properties.Resources.NxpDefaultTransportKey, OID = "2B0601040181E43801010201100901" };
                }

                return _defaultTransportKey;
            }
        }

        /// <summary>
        /// Single-row mode: the grid holds only the PiccMaster row, taken from piccMasterKey, and
        /// both key lists are cleared first, including lists handed in by an earlier
        /// InitializeGridKeys call.
        /// </summary>
        public void InitializePiccMasterGridMode(DESFireFileKey piccMasterKey)
        {
            ChangeKeys.Clear();
            ActiveKeys.Clear();
            ActiveKeys.Add(DESFireKeyType.PiccMaster, piccMasterKey);

            dtAppKeys.Clear();
            AddKeyToGrid(DESFireKeyType.PiccMaster);

            this.gridView1.RefreshData();
        }

        /// <summary>
        /// Rebuilds the grid from the caller's lists: the PiccMaster row first, then one row for
        /// each key number from 0 to numKeys - 1. Keys missing from authKeys get the defaults
        /// chosen in AddKeyToGrid.
        /// </summary>
        public void InitializeGridKeys(int numKeys, SortedList<DESFireKeyType, DESFireFileKey> authKeys, SortedList<DESFireKeyType, DESFireFileKey> changeKeys)
        {
            this.NumApplicationKeys = numKeys;
            this.ActiveKeys = authKeys;
            this.ChangeKeys = changeKeys;
            dtAppKeys.Clear();
            AddKeyToGrid(DESFireKeyType.PiccMaster);
            // Each loop index is cast straight to DESFireKeyType, so the application rows follow
            // the enum's integer values in order.
            for (var i = 0; i < NumApplicationKeys; i++)
            {
                AddKeyToGrid((DESFireKeyType)i);
            }

            this.gridView1.RefreshData();
        }

        /// <summary>
        /// Falls back to ElbetoSoPiccMasterKey when the PiccMaster row has no key selected.
        /// </summary>
        internal DESFireFileKey GetPiccMasterKey()
        {
            // Rebuilds ActiveKeys from the grid as a side effect, so any earlier reference to
            // ActiveKeys now shows the current rows.
            var keys = GetUpdatedAuthKeys();

            return keys.ContainsKey(DESFireKeyType.PiccMaster) ? keys[DESFireKeyType.PiccMaster] : DESFireFileKey.ElbetoSoPiccMasterKey;
        }

        /// <summary>
        /// Empties ActiveKeys and adds one entry for each row whose auth cell is not NoKeySelected.
        /// If a row fails, the error is logged and the list is returned with only the rows read
        /// before it.
        /// </summary>
        public SortedList<DESFireKeyType, DESFireFileKey> GetUpdatedAuthKeys()
        {
            try
            {
                ActiveKeys.Clear();
                foreach (DataRow row in dtAppKeys.Rows)
                {
                    UpdateKeysFromGridRow(row, colKey.FieldName, ActiveKeys);
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }

            // Returns the same list instance that ActiveKeys holds, not a copy.
            return ActiveKeys;
        }

        /// <summary>
        /// Same as GetUpdatedAuthKeys, but reads the change-key column into ChangeKeys, so a row
        /// left at NoKeySelected there has no entry.
        /// </summary>
        public SortedList<DESFireKeyType, DESFireFileKey> GetUpdatedChangeKeys()
        {
            try
            {
                ChangeKeys.Clear();
                foreach (DataRow row in dtAppKeys.Rows)
                {
                    UpdateKeysFromGridRow(row, colChangeKey.FieldName, ChangeKeys);
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }

            return ChangeKeys;
        }

        /// <summary>
        /// Adds one row, with columns in table order: type, auth key, crypto method text,
        /// diversification text, change key. Keys found in ActiveKeys keep their own settings.
        /// Missing ones get defaults, e.g. key 2 with ActiveKeys holding only an AES/NIST
        /// ApplicationMaster gets NoKeySelected, AES and NIST.
        /// </summary>
        private void AddKeyToGrid(DESFireKeyType keyType)
        {
            Key key;
            if (!ActiveKeys.ContainsKey(keyType))
            {
                switch (keyType)
                {
                    case DESFireKeyType.ApplicationMaster:
                    case DESFireKeyType.PiccMaster:
                        {
                            // Master rows start with the transport key only when the auth column
                            // is visible; otherwise they start empty like the other rows.
                            if (ShowAuthKey)
                            {
                                key = NxpDefaultTransportKey;
                            }
                            else
                            {
                                key = NoKeySelected;
                            }

                            break;
                        }
                    default:
                        {
                            key = NoKeySelected;
                            break;
                        }
                }
            }
            else
            {
                key = ActiveKeys[keyType].Key;
            }

            // The change key is taken only from ChangeKeys; the crypto settings below are taken
            // only from ActiveKeys or the defaults.
            var changeKey = ChangeKeys.ContainsKey(keyType) ? ChangeKeys[keyType].Key : NoKeySelected;
            var keyDivAlgo = (ActiveKeys.ContainsKey(keyType)) ? ActiveKeys[keyType].KeyDiversifierAlgorithm : GetDefaultKeyDivAlgo(keyType);
            var cryptoMethod = ActiveKeys.ContainsKey(keyType) ? ActiveKeys[keyType].CryptographyMethod : GetDefaultCryptoMethod(keyType);

            dtAppKeys.Rows.Add(new object[] { keyType, key, GetCryptoMethodDescription(cryptoMethod), GetKeyDivAlgoDescription(keyDivAlgo), changeKey});
        }

        /// <summary>
        /// Turns an algorithm into the resource text stored in the grid cell; values with no case
        /// of their own show as None.
        /// </summary>
        private string GetKeyDivAlgoDescription(DESFireKeyDiversificationAlgorithm keyDivAlgo)
        {
            switch (keyDivAlgo)
            {
                case DESFireKeyDiversificationAlgorithm.NIST:
                    return Properties.Resources.KeyDivAlgoNist;
                case DESFireKeyDiversificationAlgorithm.TDES_1:
                    return Properties.Resources.KeyDivAlgo1KeyTripleDes;
                case DESFireKeyDiversificationAlgorithm.TDES_2:
                    return Properties.Resources.KeyDivAlgo2KeyTripleDes;
                case DESFireKeyDiversificationAlgorithm.TDES_3:
                    return Properties.Resources.KeyDivAlgo3KeyTripleDes;
                case DESFireKeyDiversificationAlgorithm.AES:
                    return Properties.Resources.KeyDivAlgoAes;
                default:
                    return Properties.Resources.KeyDivAlgoNone;
            }
        }

        /// <summary>
        /// Inverse of GetKeyDivAlgoDescription, done by exact string match against the resource
        /// texts; null or any text that doesn't match gives NONE.
        /// </summary>
        private DESFireKeyDiversificationAlgorithm GetKeyDivAlgoFromDescription(string description)
        {
            if (description == Properties.Resources.KeyDivAlgoNist)
            {
                return DESFireKeyDiversificationAlgorithm.NIST;
            }
            else if (description == Properties.Resources.KeyDivAlgoAes)
            {
                return DESFireKeyDiversificationAlgorithm.AES;
            }
            else if (description == Properties.Resources.KeyDivAlgo1KeyTripleDes)
            {
                return DESFireKeyDiversificationAlgorithm.TDES_1;
            }
            else if (description == Properties.Resources.KeyDivAlgo2KeyTripleDes)
            {
                return DESFireKeyDiversificationAlgorithm.TDES_2;
            }
            else if (description == Properties.Resources.KeyDivAlgo3KeyTripleDes)
            {
                return DESFireKeyDiversificationAlgorithm.TDES_3;
            }
            else
            {
                return DESFireKeyDiversificationAlgorithm.NONE;
            }
        }

        /// <summary>
        /// Master rows default to no diversification; the other rows take the ApplicationMaster
        /// entry's algorithm from ActiveKeys, or NONE if there is no such entry.
        /// </summary>
        private DESFireKeyDiversificationAlgorithm GetDefaultKeyDivAlgo(DESFireKeyType keyType)
        {
            DESFireKeyDiversificationAlgorithm defaultKeyDivAlgo;

            switch (keyType)
            {
                case DESFireKeyType.PiccMaster:
                    {
                        defaultKeyDivAlgo = DESFireKeyDiversificationAlgorithm.NONE;
                        break;
                    }
                case DESFireKeyType.ApplicationMaster:
                        {
                        defaultKeyDivAlgo = DESFireKeyDiversificationAlgorithm.NONE;
                        break;
                    }
                default:
                    {
                        if (ActiveKeys.ContainsKey(DESFireKeyType.ApplicationMaster))
                        {
                            defaultKeyDivAlgo = ActiveKeys[DESFireKeyType.ApplicationMaster].KeyDiversifierAlgorithm;
                        }
                        else
                        {
                            defaultKeyDivAlgo = DESFireKeyDiversificationAlgorithm.NONE;
                        }
                        break;
                    }
            }

            return defaultKeyDivAlgo;
        }

        /// <summary>
        /// Master rows default to DES; the other rows take the ApplicationMaster entry's method, or
        /// DES if ActiveKeys has none.
        /// </summary>
        private DESfireCryptoMethod GetDefaultCryptoMethod(DESFireKeyType keyType)
        {
            DESfireCryptoMethod defaultCryptoMethod;

            switch (keyType)
            {
                case DESFireKeyType.PiccMaster:
                    {
                        defaultCryptoMethod = DESfireCryptoMethod.DES;
                        break;
                    }
                case DESFireKeyType.ApplicationMaster:
                    {
                        defaultCryptoMethod = DESfireCryptoMethod.DES;
                        break;
                    }
                default:
                    {
                        if (ActiveKeys.ContainsKey(DESFireKeyType.ApplicationMaster))
                        {
                            defaultCryptoMethod = ActiveKeys[DESFireKeyType.ApplicationMaster].CryptographyMethod;
                        }
                        else
                        {
                            defaultCryptoMethod = DESfireCryptoMethod.DES;
                        }
                        break;
                    }
            }

            return defaultCryptoMethod;
        }


        /// <summary>
        /// Only TDES_3K and AES have their own text; every other method shows as DES, so such a
        /// method comes back as DES after a trip through the grid.
        /// </summary>
        private string GetCryptoMethodDescription(DESfireCryptoMethod cryptoMethod)
        {
            switch (cryptoMethod)
            {
                case DESfireCryptoMethod.TDES_3K:
                    return Properties.Resources.CryptoMethod3KeyTripleDes;
                case DESfireCryptoMethod.AES:
                    return Properties.Resources.CryptoMethodAes;
                default:
                    return Properties.Resources.CryptoMethodDes;
            }
        }

        /// <summary>
        /// Reverse lookup by exact text. Null or unknown text gives DES, which is how a row with an
        /// empty method cell gets read.
        /// </summary>
        private DESfireCryptoMethod GetCryptoMethodTypeFromDescription(string description)
        {
            if (description == Properties.Resources.CryptoMethod3KeyTripleDes)
            {
                return DESfireCryptoMethod.TDES_3K;
            }
            else if (description == Properties.Resources.CryptoMethodAes)
            {
                return DESfireCryptoMethod.AES;
            }
            else
            {
                return DESfireCryptoMethod.DES;
            }
        }

        /// <summary>
        /// Builds or updates the keyList entry for one row from the given key column plus the
        /// shared method and diversification columns. The GetUpdated callers clear keyList first,
        /// so the update branch runs only when two rows share a key type.
        /// </summary>
        private void UpdateKeysFromGridRow(DataRow row, string keyColumnName, SortedList<DESFireKeyType, DESFireFileKey> keyList)
        {
            // The row indexer returns object, so this is a reference comparison: only the exact
            // NoKeySelected instance counts as empty.
            if (row[keyColumnName] != NoKeySelected)
            {
                var keyType = (DESFireKeyType)row[colKeyType.FieldName];
                var keyDivAlgo = GetKeyDivAlgoFromDescription(row[colKeyDiversifierAlgorithm.FieldName] as string);
                var cryptoMethod = GetCryptoMethodTypeFromDescription(row[colCryptoMethod.FieldName] as string);

                if (keyList.ContainsKey(keyType))
                {
                    keyList[keyType].Key = (Key)row[keyColumnName];
                    keyList[keyType].CryptographyMethod = cryptoMethod;
                    keyList[keyType].KeyDiversifierAlgorithm = keyDivAlgo;
                    keyList[keyType].KeyType = keyType;
                }
                else
                {
                    keyList.Add(keyType, new DESFireFileKey((Key)row[keyColumnName], keyType, keyDivAlgo, cryptoMethod));
                }
            }
        }

        /// <summary>
        /// Key numbers of 0 or below pass without any check. Otherwise the row whose type equals
        /// the number cast to DESFireKeyType must exist and have an auth key; if not, a message box
        /// is shown and the result is false.
        /// </summary>
        public bool VerifyAppKeyHasBeenConfigured(int keyNumber, FileKeyType fileKeyType)
        {
            if (keyNumber > 0)
            {
                foreach (DataRow row in dtAppKeys.Rows)
                {
                    if ((DESFireKeyType)row[colKeyType.FieldName] == (DESFireKeyType)keyNumber)
                    {
                        if (row[colKey.FieldName] == NoKeySelected)
                        {
                            XtraMessageBox.Show(String.Format(Properties.Resources.NoAuthKeySelectedFor_0_1, fileKeyType, (DESFireKeyType)keyNumber), Properties.Resources.ImproperConfiguration);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }

                // Reached only when no row has the requested key type, e.g. key 5 while the grid
                // has rows up to key 3.
                XtraMessageBox.Show(String.Format(Properties.Resources.Key_0_1_DoesNotExistAndMustBeAdded, fileKeyType, (DESFireKeyType)keyNumber), Properties.Resources.ImproperConfiguration);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Brings a row's auth or change key back in line with a crypto method. TDES_3K keeps only
        /// 24-byte keys. Other methods keep the transport key, 16-byte keys and PICC master keys. A
        /// key that fails is cleared, except an auth key outside TDES_3K, which falls back to the
        /// transport key.
        /// </summary>
        private void CheckKeyLengthMatchesCryptoMethod(int rowHandle, DESfireCryptoMethod cryptoMethod, bool checkChangeKey)
        {
            var column = checkChangeKey ? colChangeKey : colKey;
            var key = this.gridView1.GetRowCellValue(rowHandle, column) as Key;

            if (key != NoKeySelected)
            {
                if (cryptoMethod == DESfireCryptoMethod.TDES_3K)
                {
                    if(!_custom24ByteKeys.ContainsKey(key.OID))
                    {
                        this.gridView1.SetRowCellValue(rowHandle, column, NoKeySelected);
                    }
                }
                else if(key != NxpDefaultTransportKey && !_custom16ByteKeys.ContainsKey(key.OID) && !_elbetoPiccMasterKeys.Keys.Contains(key.OID))
                {
                    this.gridView1.SetRowCellValue(rowHandle, column, checkChangeKey ? NoKeySelected : NxpDefaultTransportKey);
                }
            }
            
        }

        /// <summary>
        /// Same rule as CheckKeyLengthMatchesCryptoMethod, but keyed on the diversification
        /// algorithm: TDES_3 needs a 24-byte key.
        /// </summary>
        private void CheckKeyLengthMatchesKeyDivAlgo(int rowHandle, DESFireKeyDiversificationAlgorithm keyDivAlgo, bool checkChangeKey)
        {
            var column = checkChangeKey ? colChangeKey : colKey;
            var key = this.gridView1.GetRowCellValue(rowHandle, column) as Key;

            if (key != NoKeySelected)
            {
                if (keyDivAlgo == DESFireKeyDiversificationAlgorithm.TDES_3)
                {
                    if (!_custom24ByteKeys.ContainsKey(key.OID))
                    {
                        this.gridView1.SetRowCellValue(rowHandle, column, NoKeySelected);
                    }
                }
                else if (key != NxpDefaultTransportKey && !_custom16ByteKeys.ContainsKey(key.OID) && !_elbetoPiccMasterKeys.Keys.Contains(key.OID))
                {
                    this.gridView1.SetRowCellValue(rowHandle, column, checkChangeKey ? NoKeySelected : NxpDefaultTransportKey);
                }
            }
        }

        /// <summary>
        /// Checks the focused row's auth key, and its change key if that column is shown, against
        /// the new method. When the focused row is ApplicationMaster, the method text is also
        /// copied to the rows after it.
        /// </summary>
        private void AutoAdjustForCryptoMethodChange(DESfireCryptoMethod cryptoMethod)
        {
            CheckKeyLengthMatchesCryptoMethod(this.gridView1.FocusedRowHandle, cryptoMethod, false);
            if (ShowChangeKey)
            {
                CheckKeyLengthMatchesCryptoMethod(this.gridView1.FocusedRowHandle, cryptoMethod, true);
            }

            var rowKeyType = (DESFireKeyType)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colKeyType);
            if (rowKeyType == DESFireKeyType.ApplicationMaster)
            {
                // Takes the NumApplicationKeys - 1 rows right below ApplicationMaster to be the
                // other application keys; e.g. with 4 keys, handles +1 to +3 are set.
                for (var rowHandleNumber = 1; rowHandleNumber < NumApplicationKeys; rowHandleNumber++)
                {
                    this.gridView1.SetRowCellValue((this.gridView1.FocusedRowHandle + rowHandleNumber), colCryptoMethod, GetCryptoMethodDescription(cryptoMethod));
                }
            }
        }

        /// <summary>
        /// Copies the diversification text from the focused ApplicationMaster row to the rows below
        /// it in the same way; changes on other rows are not passed on.
        /// </summary>
        private void AutoAdjustForKeyDivAlgoChange(DESFireKeyDiversificationAlgorithm keyDivAlgo)
        {
            var rowKeyType = (DESFireKeyType)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colKeyType);
            if (rowKeyType == DESFireKeyType.ApplicationMaster)
            {
                for (var rowHandleNumber = 1; rowHandleNumber < NumApplicationKeys; rowHandleNumber++)
                {
                    this.gridView1.SetRowCellValue((this.gridView1.FocusedRowHandle + rowHandleNumber), colKeyDiversifierAlgorithm, GetKeyDivAlgoDescription(keyDivAlgo));
                }
            }
        }

        /// <summary>
        /// Fills the three key lookups from KeyRef. SortedList.Add throws on a repeated OID, and
        /// that, like a null KeyRef, is logged by the catch, leaving the lookups partly filled.
        /// </summary>
        private void DESFireKeyGridControl_Load(object sender, EventArgs e)
        {
            try
            {
                var custom16ByteKeys = KeyRef.GetAllCustomerKeysOfLength(16);
                foreach(var key in custom16ByteKeys)
                {
                    _custom16ByteKeys.Add(key.OID, key);
                }

                var custom24ByteKeys = KeyRef.GetAllCustomerKeysOfLength(24);
                foreach (var key in custom24ByteKeys)
                {
                    _custom24ByteKeys.Add(key.OID, key);
                }

                // The PICC master keys come as names; each name is turned into an OID, and its
                // label is the name followed by the resource suffix.
                var keyNameList = KeyRef.GetConfiguration(KeyIdentifier.DESfire.ToString());
                foreach(var keyName in keyNameList)
                {
                    var oid = KeyRef.OIDFinder(keyName, KeyIdentifier.DESfire);

                    _elbetoPiccMasterKeys.Add(oid, new Key { OID = oid, KeyLabel = keyName + " " + Properties.Resources.ElbetoSoPiccMasterKey });
                }
            }
            catch(Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }

            // These run after the try block, so the method choices are added even if loading the
            // keys failed.
            this.cryptoMethodRepositoryItemComboBox.Items.Add(Properties.Resources.CryptoMethodDes);
            this.cryptoMethodRepositoryItemComboBox.Items.Add(Properties.Resources.CryptoMethodAes);
            this.cryptoMethodRepositoryItemComboBox.Items.Add(Properties.Resources.CryptoMethod3KeyTripleDes);
        }



        /// <summary>
        /// Fires before the new method is saved, so the new value comes from e.NewValue instead of
        /// the cell. The row's keys are checked against it, and its diversification is reset to
        /// None, because the allowed algorithms depend on the method.
        /// </summary>
        private void cryptoMethodRepositoryItemComboBox_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (this.gridView1.FocusedColumn == colCryptoMethod)
            {
                var cryptoMethod = GetCryptoMethodTypeFromDescription(e.NewValue as string);
                AutoAdjustForCryptoMethodChange(cryptoMethod);
                // Resetting to None, and passing None down when this is ApplicationMaster, keeps
                // every row's algorithm among those ShowingEditor offers for the new method.
                this.gridView1.SetRowCellValue(this.gridView1.FocusedRowHandle, colKeyDiversifierAlgorithm, GetKeyDivAlgoDescription(DESFireKeyDiversificationAlgorithm.NONE));
                AutoAdjustForKeyDivAlgoChange(DESFireKeyDiversificationAlgorithm.NONE);
            }
        }

        /// <summary>
        /// Copies a diversification choice on the ApplicationMaster row down to the other rows; it
        /// doesn't re-check key length.
        /// </summary>
        private void keyDivAlgoRepositoryItemComboBox_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (this.gridView1.FocusedColumn == colKeyDiversifierAlgorithm)
            {
                var keyDivAlgo = GetKeyDivAlgoFromDescription(e.NewValue as string);
                AutoAdjustForKeyDivAlgoChange(keyDivAlgo);

            }
        }

        /// <summary>
        /// Greys the method and diversification text on rows other than the two master rows, to
        /// match ShowingEditor, which blocks editing those cells.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if ((e.Column == colCryptoMethod) || (e.Column == colKeyDiversifierAlgorithm))
            {
                var keyType = (DESFireKeyType)this.gridView1.GetRowCellValue(e.RowHandle, colKeyType);
                switch (keyType)
                {
                    case DESFireKeyType.ApplicationMaster:
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                        break;
                    case DESFireKeyType.PiccMaster:
                        e.Appearance.ForeColor = System.Drawing.Color.Black;
                        break;
                    default:
                        e.Appearance.ForeColor = System.Drawing.Color.Gray;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the shared combo box items each time an editor opens, so the choices follow the
        /// row's current crypto method and key type. The auth and change columns use the same key
        /// combo box.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            if ((this.gridView1.FocusedColumn == colCryptoMethod) || (this.gridView1.FocusedColumn == colKeyDiversifierAlgorithm))
            {
                var keyType = (DESFireKeyType)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colKeyType);
                switch (keyType)
                {
                    case DESFireKeyType.ApplicationMaster:
                        break;
                    case DESFireKeyType.PiccMaster:
                        break;
                    default:
                        // Cancels editing method or diversification on non-master rows; their
                        // values come only from the ApplicationMaster row.
                        e.Cancel = true;
                        return;
                }
            }
            else if (this.gridView1.FocusedColumn == colKey || this.gridView1.FocusedColumn == colChangeKey)
            {
                var cryptoMethod = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colCryptoMethod) as string;
                var keyType = (DESFireKeyType)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colKeyType);

                var cryptoMethodType = GetCryptoMethodTypeFromDescription(cryptoMethod);

                // Under TDES_3K only 24-byte keys are listed. Otherwise the list is the transport
                // key, the PICC master keys on the PiccMaster row only, and then the 16-byte keys.
                // NoKeySelected always comes first.
                this.keysRepositoryItemComboBox.Items.Clear();
                this.keysRepositoryItemComboBox.Items.Add(NoKeySelected);
                switch (cryptoMethodType)
                {
                    case DESfireCryptoMethod.TDES_3K:
                        {
                            foreach (var key in _custom24ByteKeys.Values)
                            {
                                this.keysRepositoryItemComboBox.Items.Add(key);
                            }
                            break;
                        }
                    default:
                        {
                            this.keysRepositoryItemComboBox.Items.Add(NxpDefaultTransportKey);
                            if (keyType == DESFireKeyType.PiccMaster)
                            {
                                // Add any default and hand loaded Picc Master keys.
                                this.keysRepositoryItemComboBox.Items.AddRange(_elbetoPiccMasterKeys.Values.ToArray());
                            }

                            foreach (var key in _custom16ByteKeys.Values)
                            {
                                this.keysRepositoryItemComboBox.Items.Add(key);
                            }
                            break;
                        }
                }
            }

            // Runs after the first branch above, which handles the same column. AES offers NIST
            // and AES, DES offers NIST and two TDES variants, TDES_3K offers only the 3-key TDES
            // one, and None is always listed.
            if (this.gridView1.FocusedColumn == colKeyDiversifierAlgorithm)
            {
                this.keyDivAlgoRepositoryItemComboBox.Items.Clear();
                this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgoNone);
                var cryptoMethodDescription = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colCryptoMethod.FieldName) as string;
                var cryptoMethodType = GetCryptoMethodTypeFromDescription(cryptoMethodDescription);
                switch (cryptoMethodType)
                {
                    case DESfireCryptoMethod.AES:
                        {
                            this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgoNist);
                            this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgoAes);
                            break;
                        }
                    case DESfireCryptoMethod.DES:
                        {
                            this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgoNist);
                            this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgo1KeyTripleDes);
                            this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgo2KeyTripleDes);
                            break;
                        }
                    case DESfireCryptoMethod.TDES_3K:
                        {
                            this.keyDivAlgoRepositoryItemComboBox.Items.Add(Properties.Resources.KeyDivAlgo3KeyTripleDes);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Takes over the navigator's Remove and Append buttons. Remove acts only on the last
        /// visible row and never on a master row. Append adds the next key number after the current
        /// count.
        /// </summary>
        private void authKeysGridControl_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if(e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                e.Handled = true;
                // Focus moves to the last row before removing, so keys are always removed from the
                // end, keeping the key numbers continuous.
                this.gridView1.MoveLastVisible();
                var keyType = (DESFireKeyType)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, colKeyType);
                if (keyType == DESFireKeyType.PiccMaster)
                {
                    XtraMessageBox.Show("Unable to remove PICC Master Key", Properties.Resources.InvalidAction);
                }
                else if (keyType == DESFireKeyType.ApplicationMaster)
                {
                    XtraMessageBox.Show("Unable to remove Application Master Key", Properties.Resources.InvalidAction);
                }
                else
                {
                    this.gridView1.DeleteRow(this.gridView1.FocusedRowHandle);
                    // Keeps the count in step with the rows, so Append reuses the freed number,
                    // e.g. removing key 3 of 4 makes the next Append create key 3 again.
                    _numApplicationKeys--;
                }

                this.gridView1.RefreshData();
            }
            else if (e.Button.ButtonType == NavigatorButtonType.Append)
            {
                e.Handled = true;
                // Appending stops once NumApplicationKeys reaches NUM_KEYS_PER_APPLICATION.
                if (NumApplicationKeys < DESFireKeySet.NUM_KEYS_PER_APPLICATION)
                {
                    // The new row takes the ApplicationMaster row's method and diversification.
                    // Its auth key starts empty under the 3-key TDES method or diversification,
                    // otherwise as the transport key.
                    var appMasterRowHandle = this.gridView1.LocateByValue(colKeyType.FieldName, DESFireKeyType.ApplicationMaster);
                    // Reads the ApplicationMaster row's cells, not ActiveKeys, so changes made in
                    // the grid but not yet collected are picked up.
                    var appMasterKeyDivAlgo = GetKeyDivAlgoFromDescription(this.gridView1.GetRowCellValue(appMasterRowHandle, colKeyDiversifierAlgorithm) as string);
                    var appMasterCryptoMethod = GetCryptoMethodTypeFromDescription(this.gridView1.GetRowCellValue(appMasterRowHandle, colCryptoMethod) as string);
                    // The post-increment sets the type from the old count and then raises it, e.g.
                    // with 4 keys the new row is key 4 and the count becomes 5. The change key
                    // always starts empty.
                    this.dtAppKeys.Rows.Add(new object[] 
                    { 
                        (DESFireKeyType)_numApplicationKeys++, 
                        appMasterKeyDivAlgo == DESFireKeyDiversificationAlgorithm.TDES_3 || appMasterCryptoMethod == DESfireCryptoMethod.TDES_3K ? NoKeySelected: NxpDefaultTransportKey, 
                        GetCryptoMethodDescription(appMasterCryptoMethod), 
                        GetKeyDivAlgoDescription(appMasterKeyDivAlgo),
                        NoKeySelected
                    });

                    this.gridView1.RefreshData();
                }
            }
        }
    }
}
