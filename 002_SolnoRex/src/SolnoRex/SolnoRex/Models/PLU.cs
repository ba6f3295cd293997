/*
 * Converts a PLU record between a 1059-character fixed-width text line and typed fields, in both
 * directions. The string constructor moves a cursor through the line in a fixed order and hands
 * each slice to a string property. Numeric setters parse the slice into an int or long field, and
 * text setters store it unchanged. ToString joins the same properties in the same order: numeric
 * getters zero-pad to the slot width, and text getters go through Util.GetEcodingBlankString with
 * the slot width. Equals and GetHashCode both work on that ToString output. The layout is defined
 * twice, once in the constructor's slice widths and once in the getters' masks and widths, so the
 * two must change together.
 */
using System;

namespace SolnoRex.Models
{
    /// <summary>
    /// Every value is kept in a private field, and a string property reads and writes it. Callers
    /// only ever see the fixed-width text form, never the raw int. Because the property is the only
    /// path in, the constructor and callers get the same parsing rules, and ToString gets the same
    /// padding rules.
    /// </summary>
    [Serializable]
    public class PLU_V05
    {
        /// <summary>
        /// Every field starts from PLU_V05_DEFAULTS. The parameterless constructor, a string of the
        /// wrong length, and any slice that fails to parse all leave these starting values in
        /// place. The int fields hold plain numbers without padding; the getters restore the width.
        /// </summary>
        private int iDepartment = PLU_V05_DEFAULTS.Department;
        private int iPLUCallNumber = PLU_V05_DEFAULTS.PLUCallNumber;
        private int iPLUType = PLU_V05_DEFAULTS.PLUType;
        private int iUnitWeight = PLU_V05_DEFAULTS.UnitWeight;
        /// <summary>
        /// A ten-digit slot held in an int. Values up to 2147483647 round-trip. A slice such as
        /// "9999999999" overflows int.TryParse, so the setter ignores it and the default stays.
        /// </summary>
        private int iUnitPrice = PLU_V05_DEFAULTS.UnitPrice;
        private int iGroupNumber = PLU_V05_DEFAULTS.GroupNumber;
        /// <summary>
        /// The item code is a long because its 13-digit slot is wider than int can hold. Int tops
        /// out at 2147483647, which is ten digits, so a value like 1234567890123 only fits in a
        /// long.
        /// </summary>
        private long iItemCode = PLU_V05_DEFAULTS.ItemCode;
        private int iTareNumber = PLU_V05_DEFAULTS.TareNumber;
        private int iTareWeight = PLU_V05_DEFAULTS.TareWeight;
        private int iQuantity = PLU_V05_DEFAULTS.Quantity;
        private int iQuantityPLUSymbolNo = PLU_V05_DEFAULTS.QuantityPLUSymbolNo;
        private int iSaleByDate = PLU_V05_DEFAULTS.SaleByDate;
        private int iSaleByTime = PLU_V05_DEFAULTS.SaleByTime;
        private int iPackedDate = PLU_V05_DEFAULTS.PackedDate;
        private int iPackedTime = PLU_V05_DEFAULTS.PackedTime;
        private int iProductionDate = PLU_V05_DEFAULTS.ProductionDate;
        private int iIngredientNo = PLU_V05_DEFAULTS.IngredientNo;
        private int iFixedPriceFlag = PLU_V05_DEFAULTS.FixedPriceFlag;
        private int iTraceabilityNo = PLU_V05_DEFAULTS.TraceabilityNo;
        private int iOriginNo = PLU_V05_DEFAULTS.OriginNo;
        private int iNutritionFactorNo = PLU_V05_DEFAULTS.NutritionFactorNo;
        private int iLabelNumer = PLU_V05_DEFAULTS.LabelNumer;
        private int iAdditionalLabelNo = PLU_V05_DEFAULTS.AdditionalLabelNo;
        private int iBarcodeNo1 = PLU_V05_DEFAULTS.BarcodeNo1;
        private int iBarcodeNo2 = PLU_V05_DEFAULTS.BarcodeNo2;
        private int iLabelMessageNo = PLU_V05_DEFAULTS.LabelMessageNo;
        private int iSpecialPrice = PLU_V05_DEFAULTS.SpecialPrice;
        private int iFixedWeight = PLU_V05_DEFAULTS.FixedWeight;
        private int iLogoImageNo = PLU_V05_DEFAULTS.LogoImageNo;
        private int iPrintPackedDateFlag = PLU_V05_DEFAULTS.PrintPackedDateFlag;
        private int iPrintPackedTimeFlag = PLU_V05_DEFAULTS.PrintPackedTimeFlag;
        private int iPrintSellByDateFlag = PLU_V05_DEFAULTS.PrintSellByDateFlag;
        private int iPrintSellByTimeFlag = PLU_V05_DEFAULTS.PrintSellByTimeFlag;
        /// <summary>
        /// Reserved is a public field, not a property, so nothing pads or parses it. ToString
        /// appends it verbatim, so its length moves every later field in the output.
        /// </summary>
        public string Reserved = PLU_V05_DEFAULTS.Reserved;
        /// <summary>
        /// The eight size numbers are separate two-digit values. Nothing in this class checks them
        /// against the length of the matching Name text.
        /// </summary>
        private int iName1Size = PLU_V05_DEFAULTS.Name1Size;
        private int iName2Size = PLU_V05_DEFAULTS.Name2Size;
        private int iName3Size = PLU_V05_DEFAULTS.Name3Size;
        private int iName4Size = PLU_V05_DEFAULTS.Name4Size;
        private int iName5Size = PLU_V05_DEFAULTS.Name5Size;
        private int iName6Size = PLU_V05_DEFAULTS.Name6Size;
        private int iName7Size = PLU_V05_DEFAULTS.Name7Size;
        private int iName8Size = PLU_V05_DEFAULTS.Name8Size;
        /// <summary>
        /// Name text is stored exactly as set, including any trailing padding from a 55-character
        /// slice. The width is applied only when the getter reads it.
        /// </summary>
        private string sName1 = PLU_V05_DEFAULTS.Name1;
        private string sName2 = PLU_V05_DEFAULTS.Name2;
        private string sName3 = PLU_V05_DEFAULTS.Name3;
        private string sName4 = PLU_V05_DEFAULTS.Name4;
        private string sName5 = PLU_V05_DEFAULTS.Name5;
        private string sName6 = PLU_V05_DEFAULTS.Name6;
        private string sName7 = PLU_V05_DEFAULTS.Name7;
        private string sName8 = PLU_V05_DEFAULTS.Name8;
        private int iTraceabilityUseFlag = PLU_V05_DEFAULTS.TraceabilityUseFlag;
        private string sDirectIngredientText = PLU_V05_DEFAULTS.DirectIngredientText;
        private string sExBarcode = PLU_V05_DEFAULTS.ExBarcode;
        private string sPrefix = PLU_V05_DEFAULTS.Prefix;
        private int iTaxNo = PLU_V05_DEFAULTS.TaxNo;
        private int iPercentTare = PLU_V05_DEFAULTS.PercentTare;
        private int iTarePercentLimit = PLU_V05_DEFAULTS.TarePercentLimit;
        private int iCookByDate = PLU_V05_DEFAULTS.CookByDate;
        private int iBonus = PLU_V05_DEFAULTS.Bonus;
        private int iReferenceDept = PLU_V05_DEFAULTS.ReferenceDept;
        private int iReferencePLU = PLU_V05_DEFAULTS.ReferencePLU;
        private int iCoupledDept = PLU_V05_DEFAULTS.CoupledDept;
        private int iCoupledPLU = PLU_V05_DEFAULTS.CoupledPLU;
        /// <summary>
        /// The link count is stored independently of the two link pairs below. Both pairs always
        /// occupy their slots in the line, whatever the count says.
        /// </summary>
        private int iLinkPLUCount = PLU_V05_DEFAULTS.LinkPLUCount;
        private int iLinkDept1 = PLU_V05_DEFAULTS.LinkDept1;
        private int iLinkPLU1 = PLU_V05_DEFAULTS.LinkPLU1;
        private int iLinkDept2 = PLU_V05_DEFAULTS.LinkDept2;
        private int iLinkPLU2 = PLU_V05_DEFAULTS.LinkPLU2;

        /// <summary>
        /// Builds a record that holds only the PLU_V05_DEFAULTS values. It can then be filled
        /// through the properties.
        /// </summary>
        public PLU_V05()
        {
        }


        /// <summary>
        /// Parses one fixed-width line by slicing it in the same order that ToString writes. Each
        /// slice goes through the public setter, so numeric text that fails to parse keeps the
        /// default rather than throwing.
        /// </summary>
        public PLU_V05(string sFromString)
        {
            // Any other length skips parsing entirely and leaves an all-default record, with no
            // error raised. A null argument throws a NullReferenceException here, because .Length
            // is read before anything else.
            if (sFromString.Length == 1059)
            {
                // iStart is the read position and iLength is the width of the current slot. Each
                // step reads iLength characters at iStart, then advances iStart by the same width.
                // For example, Department reads 0–3, PLUCallNumber reads 4–9, and PLUType reads
                // 10–11.
                int iStart = 0;
                int iLength = 4;

                // The int setters use int.TryParse with default styles, which accept surrounding
                // spaces and a leading sign. So " 042" gives 42, but "00a1" is rejected and the
                // field keeps its previous value.
                this.Department = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 6;
                this.PLUCallNumber = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.PLUType = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 2;
                this.UnitWeight = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                // UnitPrice occupies offsets 14–23.
                iLength = 10;
                this.UnitPrice = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 4;
                this.GroupNumber = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                // ItemCode occupies offsets 28–40. Its setter uses long.TryParse, so all 13 digits
                // can parse.
                iLength = 13;
                this.ItemCode = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 4;
                this.TareNumber = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 10;
                this.TareWeight = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 6;
                this.Quantity = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.QuantityPLUSymbolNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                // The six date and time slots run from offset 63 through 92, each six digits wide.
                // Leading zeros are lost in the int but restored by the getter: "010203" becomes
                // 10203, which reads back as "010203".
                this.SaleByDate = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.SaleByTime = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.PackedDate = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.PackedTime = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.ProductionDate = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.IngredientNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.FixedPriceFlag = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.TraceabilityNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.OriginNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.NutritionFactorNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.LabelNumer = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.AdditionalLabelNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.BarcodeNo1 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.BarcodeNo2 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.LabelMessageNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 10;
                // SpecialPrice sits at 137–146 and FixedWeight at 147–156. Both are ten-digit
                // slots held in int fields, so the same overflow limit as UnitPrice applies.
                this.SpecialPrice = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 10;
                this.FixedWeight = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.LogoImageNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.PrintPackedDateFlag = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.PrintPackedTimeFlag = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.PrintSellByDateFlag = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.PrintSellByTimeFlag = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                // The eight characters at offsets 167–174 are skipped, not stored. ToString writes
                // the Reserved field's current value at this position instead of the text that was
                // read.
                iLength = 8;
                iStart += iLength;
                iLength = 2;
                // The eight two-digit size slots run from 175 to 190, and the names start right
                // after at 191.
                this.Name1Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name2Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name3Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name4Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name5Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name6Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name7Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.Name8Size = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                // Each name takes 55 characters: Name1 at 191, Name2 at 246, and so on up to Name8
                // at 576, ending at offset 631. The slice is stored as is, trailing spaces
                // included.
                iLength = 55;
                this.Name1 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name2 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name3 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name4 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name5 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name6 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name7 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 55;
                this.Name8 = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                iLength = 2;
                this.TraceabilityUseFlag = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                // The ingredient text is the largest slot, 300 characters at offsets 633–932.
                iLength = 300;
                this.DirectIngredientText = sFromString.Substring(iStart, iLength);
                iStart += iLength;

                // ExBarcode takes 50 characters at 933–982, and Prefix takes 10 characters at
                // 983–992.
                iLength = 50;
                this.ExBarcode = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 10;
                this.Prefix = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                this.TaxNo = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 5;
                // PercentTare and TarePercentLimit are five-digit slots at 995–999 and 1000–1004.
                this.PercentTare = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 5;
                this.TarePercentLimit = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.CookByDate = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.Bonus = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.ReferenceDept = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.ReferencePLU = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.CoupledDept = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.CoupledPLU = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 2;
                // From LinkPLUCount at 1037, the record ends with two department/PLU pairs at 1039
                // and 1049.
                this.LinkPLUCount = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.LinkDept1 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.LinkPLU1 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 4;
                this.LinkDept2 = sFromString.Substring(iStart, iLength);
                iStart += iLength;
                iLength = 6;
                this.LinkPLU2 = sFromString.Substring(iStart, iLength);
                // After the last slot, iStart equals 1059, which is exactly the length the check
                // above demands. A new slot means changing that number, this sequence and ToString
                // together.
                iStart += iLength;
            }
        }

        /// <summary>
        /// Two records are equal when their serialized lines match character for character. Two
        /// Department inputs "7" and "0007" both store 7, so they compare equal. Changing Reserved
        /// alone is enough to make them differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is PLU_V05)
            {
                PLU_V05 plu = obj as PLU_V05;
                return this.ToString().Equals(plu.ToString());
            }
            // For anything other than a PLU_V05, this falls back to reference equality, so null
            // and other types give false.
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash is taken from the same ToString output that Equals compares, which keeps the
        /// two consistent. Changing any property changes the hash, so a record used as a dictionary
        /// key or set member must not be modified afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Produces the fixed-width line read by the string constructor. The result is 1059
        /// characters only when each number fits its mask, each text getter returns its full width,
        /// and Reserved is eight characters long.
        /// </summary>
        public override string ToString()
        {
            // The order here must match the constructor's slicing order exactly. Swapping two
            // entries would silently feed each value into the other's slot on the next parse.
            string sValue = Department + PLUCallNumber + PLUType + UnitWeight + UnitPrice + GroupNumber + ItemCode + TareNumber + TareWeight + Quantity + QuantityPLUSymbolNo + SaleByDate + SaleByTime + PackedDate + PackedTime + ProductionDate + IngredientNo + FixedPriceFlag + TraceabilityNo + OriginNo + NutritionFactorNo + LabelNumer + AdditionalLabelNo + BarcodeNo1 + BarcodeNo2 + LabelMessageNo + SpecialPrice + FixedWeight + LogoImageNo + PrintPackedDateFlag + PrintPackedTimeFlag + PrintSellByDateFlag + PrintSellByTimeFlag + Reserved + Name1Size + Name2Size + Name3Size + Name4Size + Name5Size + Name6Size + Name7Size + Name8Size + Name1 + Name2 + Name3 + Name4 + Name5 + Name6 + Name7 + Name8 + TraceabilityUseFlag + DirectIngredientText + ExBarcode + Prefix + TaxNo + PercentTare + TarePercentLimit + CookByDate + Bonus + ReferenceDept + ReferencePLU + CoupledDept + CoupledPLU + LinkPLUCount + LinkDept1 + LinkPLU1 + LinkDept2 + LinkPLU2;
            return sValue;
        }

        /// <summary>
        /// This is the pattern every numeric property follows. The getter formats with a zero mask,
        /// so 42 with "0000" gives "0042". A value wider than the mask is not cut: 12345 gives
        /// "12345". A negative value gains a sign: -1 gives "-0001". Either case makes the line
        /// longer than 1059.
        /// </summary>
        public string Department
        {
            get
            {
                return iDepartment.ToString("0000");
            }
            // A null or non-numeric value makes TryParse return false, so the assignment is
            // skipped and the old number stays. The caller gets no signal that the input was
            // ignored.
            set
            {

                int i;
                if (int.TryParse(value, out i))
                {
                    iDepartment = i;
                }
            }
        }

        /// <summary>
        /// Six-digit PLU number. A stored 1234567 prints seven characters, which pushes every later
        /// slot one place to the right.
        /// </summary>
        public string PLUCallNumber
        {
            get
            {
                return iPLUCallNumber.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPLUCallNumber = i;
                }
            }
        }
        /// <summary>
        /// Two-digit slot. Any int is accepted, so a PLUType of 100 prints "100" and overruns the
        /// slot.
        /// </summary>
        public string PLUType
        {
            get
            {
                return iPLUType.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPLUType = i;
                }
            }
        }
        public string UnitWeight
        {
            get
            {
                return iUnitWeight.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iUnitWeight = i;
                }
            }
        }
        /// <summary>
        /// Formatting can always produce ten digits, but parsing stops at int's maximum of
        /// 2147483647. A larger ten-digit price therefore can never be set through this property.
        /// </summary>
        public string UnitPrice
        {
            get
            {
                return iUnitPrice.ToString("0000000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iUnitPrice = i;
                }
            }
        }
        public string GroupNumber
        {
            get
            {
                return iGroupNumber.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iGroupNumber = i;
                }
            }
        }
        /// <summary>
        /// This is the only numeric property backed by a long. Both the long.TryParse call and the
        /// 13-zero mask rely on that wider type.
        /// </summary>
        public string ItemCode
        {
            get
            {
                return iItemCode.ToString("0000000000000");
            }
            set
            {
                long i;
                if (long.TryParse(value, out i))
                {
                    iItemCode = i;
                }
            }
        }
        public string TareNumber
        {
            get
            {
                return iTareNumber.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iTareNumber = i;
                }
            }
        }

        /// <summary>
        /// Ten-digit slot with the same int limit as UnitPrice.
        /// </summary>
        public string TareWeight
        {
            get
            {
                return iTareWeight.ToString("0000000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iTareWeight = i;
                }
            }
        }

        /// <summary>
        /// Six-digit quantity. Negative input such as "-5" parses and prints as "-00005".
        /// </summary>
        public string Quantity
        {
            get
            {
                return iQuantity.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iQuantity = i;
                }
            }
        }

        public string QuantityPLUSymbolNo
        {
            get
            {
                return iQuantityPLUSymbolNo.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iQuantityPLUSymbolNo = i;
                }
            }
        }

        /// <summary>
        /// Dates are held as plain numbers, so no calendar check is made. Any six-digit value, or a
        /// longer one, is stored and printed back.
        /// </summary>
        public string SaleByDate
        {
            get
            {
                return iSaleByDate.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iSaleByDate = i;
                }
            }
        }

        public string SaleByTime
        {
            get
            {
                return iSaleByTime.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iSaleByTime = i;
                }
            }
        }

        public string PackedDate
        {
            get
            {
                return iPackedDate.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPackedDate = i;
                }
            }
        }

        public string PackedTime
        {
            get
            {
                return iPackedTime.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPackedTime = i;
                }
            }
        }

        public string ProductionDate
        {
            get
            {
                return iProductionDate.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iProductionDate = i;
                }
            }
        }

        public string IngredientNo
        {
            get
            {
                return iIngredientNo.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iIngredientNo = i;
                }
            }
        }

        /// <summary>
        /// Stored as an int and not limited to 0 or 1. Whatever number is parsed is written back as
        /// two digits.
        /// </summary>
        public string FixedPriceFlag
        {
            get
            {
                return iFixedPriceFlag.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iFixedPriceFlag = i;
                }
            }
        }

        public string TraceabilityNo
        {
            get
            {
                return iTraceabilityNo.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iTraceabilityNo = i;
                }
            }
        }

        public string OriginNo
        {
            get
            {
                return iOriginNo.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iOriginNo = i;
                }
            }
        }

        /// <summary>
        /// Four-digit reference numbers. This one and the label, additional label, barcode and
        /// label message numbers below share the same parse and pad rules.
        /// </summary>
        public string NutritionFactorNo
        {
            get
            {
                return iNutritionFactorNo.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iNutritionFactorNo = i;
                }
            }
        }

        public string LabelNumer
        {
            get
            {
                return iLabelNumer.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLabelNumer = i;
                }
            }
        }

        public string AdditionalLabelNo
        {
            get
            {
                return iAdditionalLabelNo.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iAdditionalLabelNo = i;
                }
            }
        }

        public string BarcodeNo1
        {
            get
            {
                return iBarcodeNo1.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iBarcodeNo1 = i;
                }
            }
        }

        public string BarcodeNo2
        {
            get
            {
                return iBarcodeNo2.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iBarcodeNo2 = i;
                }
            }
        }

        public string LabelMessageNo
        {
            get
            {
                return iLabelMessageNo.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLabelMessageNo = i;
                }
            }
        }

        public string SpecialPrice
        {
            get
            {
                return iSpecialPrice.ToString("0000000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iSpecialPrice = i;
                }
            }
        }

        public string FixedWeight
        {
            get
            {
                return iFixedWeight.ToString("0000000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iFixedWeight = i;
                }
            }
        }

        /// <summary>
        /// Two-digit slot that precedes the four print flags. All five sit at offsets 157–166.
        /// </summary>
        public string LogoImageNo
        {
            get
            {
                return iLogoImageNo.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLogoImageNo = i;
                }
            }
        }

        /// <summary>
        /// The flag is any two-digit int. Nothing restricts it to particular values before it is
        /// printed.
        /// </summary>
        public string PrintPackedDateFlag
        {
            get
            {
                return iPrintPackedDateFlag.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPrintPackedDateFlag = i;
                }
            }
        }

        public string PrintPackedTimeFlag
        {
            get
            {
                return iPrintPackedTimeFlag.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPrintPackedTimeFlag = i;
                }
            }
        }

        public string PrintSellByDateFlag
        {
            get
            {
                return iPrintSellByDateFlag.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPrintSellByDateFlag = i;
                }
            }
        }

        public string PrintSellByTimeFlag
        {
            get
            {
                return iPrintSellByTimeFlag.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPrintSellByTimeFlag = i;
                }
            }
        }

        /// <summary>
        /// Name1Size pairs by position with Name1 but is parsed and printed on its own, like the
        /// other seven sizes.
        /// </summary>
        public string Name1Size
        {
            get
            {
                return iName1Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName1Size = i;
                }
            }
        }

        public string Name2Size
        {
            get
            {
                return iName2Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName2Size = i;
                }
            }
        }

        public string Name3Size
        {
            get
            {
                return iName3Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName3Size = i;
                }
            }
        }

        public string Name4Size
        {
            get
            {
                return iName4Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName4Size = i;
                }
            }
        }

        public string Name5Size
        {
            get
            {
                return iName5Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName5Size = i;
                }
            }
        }

        public string Name6Size
        {
            get
            {
                return iName6Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName6Size = i;
                }
            }
        }

        public string Name7Size
        {
            get
            {
                return iName7Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName7Size = i;
                }
            }
        }

        public string Name8Size
        {
            get
            {
                return iName8Size.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iName8Size = i;
                }
            }
        }

        /// <summary>
        /// The getter passes the stored text and the width 55 to Util.GetEcodingBlankString. The
        /// overall 1059 length therefore depends on that call returning exactly 55 characters. The
        /// setter keeps the value unchanged.
        /// </summary>
        public string Name1
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName1, 55);
            }
            set
            {
                this.sName1 = value;
            }
        }

        public string Name2
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName2, 55);
            }
            set
            {
                this.sName2 = value;
            }
        }

        public string Name3
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName3, 55);
            }
            set
            {
                this.sName3 = value;
            }
        }

        public string Name4
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName4, 55);
            }
            set
            {
                this.sName4 = value;
            }
        }

        public string Name5
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName5, 55);
            }
            set
            {
                this.sName5 = value;
            }
        }

        public string Name6
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName6, 55);
            }
            set
            {
                this.sName6 = value;
            }
        }

        public string Name7
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName7, 55);
            }
            set
            {
                this.sName7 = value;
            }
        }

        /// <summary>
        /// Name8 is the last name slot, at 576–630. It is followed directly by the two-digit
        /// traceability flag.
        /// </summary>
        public string Name8
        {
            get
            {
                return Util.GetEcodingBlankString(this.sName8, 55);
            }
            set
            {
                this.sName8 = value;
            }
        }

        /// <summary>
        /// A two-digit flag stored as an int, at offset 631.
        /// </summary>
        public string TraceabilityUseFlag
        {
            get
            {
                return iTraceabilityUseFlag.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iTraceabilityUseFlag = i;
                }
            }
        }

        /// <summary>
        /// The width 300 here must match the constructor's 300-character slice, or later slots
        /// shift on the next parse.
        /// </summary>
        public string DirectIngredientText
        {
            get
            {
                return Util.GetEcodingBlankString(this.sDirectIngredientText, 300);
            }
            set
            {
                this.sDirectIngredientText = value;
            }
        }

        /// <summary>
        /// The width 50 mirrors the constructor slice at 933. The value is stored as text, not
        /// parsed.
        /// </summary>
        public string ExBarcode
        {
            get
            {
                return Util.GetEcodingBlankString(this.sExBarcode, 50);
            }
            set
            {
                this.sExBarcode = value;
            }
        }

        /// <summary>
        /// Ten-character text slot. Its width must stay in step with the constructor's slice.
        /// </summary>
        public string Prefix
        {
            get
            {
                return Util.GetEcodingBlankString(this.sPrefix, 10);
            }
            set
            {
                this.sPrefix = value;
            }
        }

        public string TaxNo
        {
            get
            {
                return iTaxNo.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iTaxNo = i;
                }
            }
        }

        /// <summary>
        /// Five-digit slot, so 100 is written as "00100".
        /// </summary>
        public string PercentTare
        {
            get
            {
                return iPercentTare.ToString("00000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iPercentTare = i;
                }
            }
        }

        public string TarePercentLimit
        {
            get
            {
                return iTarePercentLimit.ToString("00000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iTarePercentLimit = i;
                }
            }
        }

        /// <summary>
        /// Another six-digit date slot. Like the others it is held as an unchecked number.
        /// </summary>
        public string CookByDate
        {
            get
            {
                return iCookByDate.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iCookByDate = i;
                }
            }
        }

        public string Bonus
        {
            get
            {
                return iBonus.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iBonus = i;
                }
            }
        }

        /// <summary>
        /// A reference department and PLU pair, formatted to four and six digits like Department
        /// and PLUCallNumber.
        /// </summary>
        public string ReferenceDept
        {
            get
            {
                return iReferenceDept.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iReferenceDept = i;
                }
            }
        }

        public string ReferencePLU
        {
            get
            {
                return iReferencePLU.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iReferencePLU = i;
                }
            }
        }

        /// <summary>
        /// The coupled pair uses the same four- and six-digit widths as the reference pair.
        /// </summary>
        public string CoupledDept
        {
            get
            {
                return iCoupledDept.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iCoupledDept = i;
                }
            }
        }

        public string CoupledPLU
        {
            get
            {
                return iCoupledPLU.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iCoupledPLU = i;
                }
            }
        }

        /// <summary>
        /// The two-digit count is not tied to how many link pairs are filled in.
        /// </summary>
        public string LinkPLUCount
        {
            get
            {
                return iLinkPLUCount.ToString("00");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLinkPLUCount = i;
                }
            }
        }

        /// <summary>
        /// The first link pair starts at offset 1039.
        /// </summary>
        public string LinkDept1
        {
            get
            {
                return iLinkDept1.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLinkDept1 = i;
                }
            }
        }

        public string LinkPLU1
        {
            get
            {
                return iLinkPLU1.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLinkPLU1 = i;
                }
            }
        }

        public string LinkDept2
        {
            get
            {
                return iLinkDept2.ToString("0000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLinkDept2 = i;
                }
            }
        }

        /// <summary>
        /// The final slot occupies 1053–1058. Any slot added after it must also extend the
        /// constructor's length check.
        /// </summary>
        public string LinkPLU2
        {
            get
            {
                return iLinkPLU2.ToString("000000");
            }
            set
            {
                int i;
                if (int.TryParse(value, out i))
                {
                    iLinkPLU2 = i;
                }
            }
        }

    }
}
