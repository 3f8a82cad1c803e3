/*
 * Holds a fixed set of string values plus three nested groups (Options, LicenseTypeDropDown,
 * AllowedUserDropDown), each an immutable object filled entirely through its constructor. Callers
 * build the three group objects first and pass them into the ExportDialogController constructor,
 * so the outer object keeps references to finished inner objects rather than creating them. No
 * type here runs logic, validates input or shares state; readers simply take the property values
 * after construction. Every constructor takes same-typed string parameters in a positional list,
 * so argument order at the call site is the only thing tying each value to its property.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Scripting;
using MilaBex.UI.Messages.ExportDialogController;
using MilaBex.UI.Messages.ExportDialogController.Options;
using MilaBex.UI.Messages.ExportDialogController.LicenseTypeDropDown;
using MilaBex.UI.Messages.ExportDialogController.AllowedUserDropDown;

namespace MilaBex.UI.Messages.ExportDialogController
{
    /// <summary>
    /// Sealed with only get-only auto-properties, so an instance cannot change after construction
    /// and no subclass can add state to it.
    /// </summary>
    public sealed class ExportDialogController
    {
        public string AccessoryLimit { get; }
        public string AccessoryLimitDescription { get; }
        public string AccessoryUnknown { get; }
        public string AllowedUser { get; }
        /// <summary>
        /// The property shares its name with its type and with the sibling namespace, so the type
        /// is spelled namespace.type; the bare name would resolve to the namespace declared inside
        /// this one before any type imported by a using directive.
        /// </summary>
        public AllowedUserDropDown.AllowedUserDropDown AllowedUserDropDown { get; }
        public string Author { get; }
        public string CharactorizationPermissionsTitle { get; }
        public string CommericalUssage { get; }
        public string Contact { get; }
        public string DialogTitle { get; }
        public string ExportFailedAlertIO { get; }
        public string ExportFailedAlertIODescription { get; }
        public string ExportFailedAlertUnknown { get; }
        public string Information { get; }
        public string LicenseType { get; }
        public LicenseTypeDropDown.LicenseTypeDropDown LicenseTypeDropDown { get; }
        /// <summary>
        /// The property may be named Options because that differs from the enclosing class name;
        /// only the nested Options class has to avoid it.
        /// </summary>
        public Options.Options Options { get; }
        public string OtherPermissionUrl { get; }
        public string Permitted { get; }
        public string RedistributionAndModificationsPermissionTitle { get; }
        public string Reference { get; }
        public string RequiredInput { get; }
        public string SexualUssage { get; }
        public string Title { get; }
        public string Version { get; }
        public string ViolentUssage { get; }

        /// <summary>
        /// Takes 26 arguments in the alphabetical order of the property declarations, and 23 of
        /// them are strings, so swapping two still compiles; named arguments at call sites keep
        /// each value on its property. Nothing is checked for null: a null argument is stored and
        /// later read back as null.
        /// </summary>
        public ExportDialogController(string AccessoryLimit, string AccessoryLimitDescription, string AccessoryUnknown, string AllowedUser, AllowedUserDropDown.AllowedUserDropDown AllowedUserDropDown, string Author, string CharactorizationPermissionsTitle, string CommericalUssage, string Contact, string DialogTitle, string ExportFailedAlertIO, string ExportFailedAlertIODescription, string ExportFailedAlertUnknown, string Information, string LicenseType, LicenseTypeDropDown.LicenseTypeDropDown LicenseTypeDropDown, Options.Options Options, string OtherPermissionUrl, string Permitted, string RedistributionAndModificationsPermissionTitle, string Reference, string RequiredInput, string SexualUssage, string Title, string Version, string ViolentUssage)
        {
            // The this. prefix is required because each parameter has the same name as its
            // property; without it the line would assign the parameter to itself and leave the
            // property null.
            this.AccessoryLimit = AccessoryLimit;
            this.AccessoryLimitDescription = AccessoryLimitDescription;
            this.AccessoryUnknown = AccessoryUnknown;
            this.AllowedUser = AllowedUser;
            this.AllowedUserDropDown = AllowedUserDropDown;
            this.Author = Author;
            this.CharactorizationPermissionsTitle = CharactorizationPermissionsTitle;
            this.CommericalUssage = CommericalUssage;
            this.Contact = Contact;
            this.DialogTitle = DialogTitle;
            this.ExportFailedAlertIO = ExportFailedAlertIO;
            this.ExportFailedAlertIODescription = ExportFailedAlertIODescription;
            this.ExportFailedAlertUnknown = ExportFailedAlertUnknown;
            this.Information = Information;
            this.LicenseType = LicenseType;
            this.LicenseTypeDropDown = LicenseTypeDropDown;
            this.Options = Options;
            this.OtherPermissionUrl = OtherPermissionUrl;
            this.Permitted = Permitted;
            this.RedistributionAndModificationsPermissionTitle = RedistributionAndModificationsPermissionTitle;
            this.Reference = Reference;
            this.RequiredInput = RequiredInput;
            this.SexualUssage = SexualUssage;
            this.Title = Title;
            this.Version = Version;
            this.ViolentUssage = ViolentUssage;
        }
    }

    namespace Options
    {
        public sealed class Options
        {
            public string EnableHairCombination { get; }
            /// <summary>
            /// C# forbids a member with the same name as its enclosing type, so this property
            /// carries a trailing underscore instead of being called Options.
            /// </summary>
            public string Options_ { get; }

            public Options(string EnableHairCombination, string Options_)
            {
                this.EnableHairCombination = EnableHairCombination;
                this.Options_ = Options_;
            }
        }
    }

    namespace LicenseTypeDropDown
    {
        public sealed class LicenseTypeDropDown
        {
            public string Cc0 { get; }
            public string CcBy { get; }
            public string CcByNc { get; }
            public string CcByNcNd { get; }
            public string CcByNcSa { get; }
            public string CcByNd { get; }
            public string CcBySa { get; }
            public string Other { get; }
            public string RedistributionProhibited { get; }

            /// <summary>
            /// Nine strings arrive in the same order as the property list; as with the outer
            /// constructor, positional calls depend entirely on that order.
            /// </summary>
            public LicenseTypeDropDown(string Cc0, string CcBy, string CcByNc, string CcByNcNd, string CcByNcSa, string CcByNd, string CcBySa, string Other, string RedistributionProhibited)
            {
                this.Cc0 = Cc0;
                this.CcBy = CcBy;
                this.CcByNc = CcByNc;
                this.CcByNcNd = CcByNcNd;
                this.CcByNcSa = CcByNcSa;
                this.CcByNd = CcByNd;
                this.CcBySa = CcBySa;
                this.Other = Other;
                this.RedistributionProhibited = RedistributionProhibited;
            }
        }
    }

    namespace AllowedUserDropDown
    {
        public sealed class AllowedUserDropDown
        {
            public string Everyone { get; }
            public string ExplicitlyLicensedPerson { get; }
            public string OnlyAuthor { get; }

            /// <summary>
            /// Stores the three strings as given, with no check that they are non-null or differ
            /// from one another.
            /// </summary>
            public AllowedUserDropDown(string Everyone, string ExplicitlyLicensedPerson, string OnlyAuthor)
            {
                this.Everyone = Everyone;
                this.ExplicitlyLicensedPerson = ExplicitlyLicensedPerson;
                this.OnlyAuthor = OnlyAuthor;
            }
        }
    }
}
