/*
 * Holds fifteen strings for terms-of-use items, each stored by the constructor into a get-only
 * property of the same name and never changed afterwards. The properties and parameters follow
 * alphabetical order, so NG sits between Modification and OK rather than beside other short
 * values.
 */
using System.Runtime.InteropServices;

namespace MilaBex.UI.Messages.Main.Studio.Model.TermsOfUseItemViewModel
{
    public sealed class TermsOfUseItemViewModel
    {
        public string Characterization
        {
            get;
        }

        public string CommercialUseOK
        {
            get;
        }

        public string CorporateCommercialUse
        {
            get;
        }

        public string Credit
        {
            get;
        }

        public string Modification
        {
            get;
        }

        /// <summary>
        /// NG, OK, Optional, Required and Undefined are stored alongside the longer names such as
        /// Credit and Redistribution. No member here links any one of these strings to another.
        /// </summary>
        public string NG
        {
            get;
        }

        public string OK
        {
            get;
        }

        public string Optional
        {
            get;
        }

        public string PersonalCommercialUse
        {
            get;
        }

        public string PersonalUseOK
        {
            get;
        }

        public string Redistribution
        {
            get;
        }

        public string Required
        {
            get;
        }

        public string SexualExpression
        {
            get;
        }

        public string Undefined
        {
            get;
        }

        public string ViolentExpression
        {
            get;
        }

        /// <summary>
        /// All fifteen arguments are positional strings with no defaults. Because pairs such as NG
        /// and OK, or PersonalUseOK and CommercialUseOK, share a type, passing them in swapped
        /// places compiles and stores each value under the other name.
        /// </summary>
        public TermsOfUseItemViewModel(string Characterization, string CommercialUseOK, string CorporateCommercialUse, string Credit, string Modification, string NG, string OK, string Optional, string PersonalCommercialUse, string PersonalUseOK, string Redistribution, string Required, string SexualExpression, string Undefined, string ViolentExpression)
        {
            this.Characterization = Characterization;
            this.CommercialUseOK = CommercialUseOK;
            this.CorporateCommercialUse = CorporateCommercialUse;
            this.Credit = Credit;
            this.Modification = Modification;
            this.NG = NG;
            this.OK = OK;
            this.Optional = Optional;
            this.PersonalCommercialUse = PersonalCommercialUse;
            this.PersonalUseOK = PersonalUseOK;
            this.Redistribution = Redistribution;
            this.Required = Required;
            this.SexualExpression = SexualExpression;
            this.Undefined = Undefined;
            this.ViolentExpression = ViolentExpression;
        }
    }
}
