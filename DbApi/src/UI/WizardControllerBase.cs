/*
 * Runs a multi-pane wizard as a trail of crumbs, where each crumb holds one pane and its
 * navigation buttons, and the current crumb is the pane on screen. WizardController turns a pane
 * id into a pane bound to TargetProfile, adds it as a crumb and asks WizardFrame to lay it out.
 * GoNext validates the current pane, advances the trail, then either reuses the crumb ahead or
 * loads the pane that GetNextForm names. The OdbcNewStore_NoPostback operation and the
 * SSNoPostback id finish the wizard through GoDone instead of showing a pane. Start and
 * ShowShipMethodPage load the first pane before opening the frame modally, and send any exception
 * to HandleWizardException.
 */
using System;
using System.Windows.Forms;
using DbApi.Profiles;
using DbApi.UI.WizardPanes;
using SmuiOrig;
using System.Data.Odbc;

namespace DbApi.UI
{
    /// <summary>Handles navigation without loading the WizardController class.</summary>
    public class WizardNavigator
    {
        /// <summary>
        /// Trail of visited panes that every navigation method reads and moves; its Current crumb
        /// decides what CurrentPane returns.
        /// </summary>
        protected CrumbManager Crumbs = new CrumbManager();

        /// <summary>
        /// Protected so only subclasses can be created.
        /// </summary>
        protected WizardNavigator()
        {
        }

        /// <summary>Retrieve the pane currently being displayed.</summary>
        public WizardPane CurrentPane
        {
            get
            {
                // Null when no crumb is current, for example before the first LoadDialog.
                Crumb crumb = this.Crumbs.Current;
                return (crumb == null) ? null : crumb.Pane;
            }
        }

        /// <summary>
        /// The base navigation methods do nothing; WizardController overrides GoBack, GoHelp and
        /// GoNext, and leaves GoCancel, GoDone and GoSave to subclasses.
        /// </summary>
        public virtual void GoBack()
        {
        }

        public virtual void GoCancel()
        {
        }

        public virtual void GoDone()
        {
        }

        public virtual void GoHelp()
        {
        }

        public virtual void GoNext()
        {
        }

        public virtual void GoSave()
        {
        }
    }

    /// <summary>Handles logic and navigation for any wizards.</summary>
    public abstract class WizardController : WizardNavigator
    {
        /// <summary>Handles running and closing of the internal Wizard Form.</summary>
        protected WizardFrame Frame;

        /// <summary>The profile wizard is configuring.</summary>
        protected DbApi.Profiles.Profile TargetProfile;

        /// <summary>False, if editing or new manual entry profile in the context of single mail
        /// item processing.</summary>
        protected readonly bool IsBatch;

        /// <summary>Acts as the owner in a dialog setting.</summary>
        protected IWin32Window owner;

        /// <summary>The wizard mode (new or edit) used in creating wizard panes.</summary>
        protected readonly WizardMode Mode;

        /// <summary>
        /// The profile operation (new or edit) matching the wizard mode.
        /// </summary>
        internal readonly ManageProfiles.ProfileOperation profileOperation;

        /// <summary>
        /// Passed to ProfileOptions.Create when the ReturnAddressHiddenPostage pane is built; only
        /// ShowShipMethodPage(operation) sets it, and it must be set before LoadDialog for the pane
        /// to see it.
        /// </summary>
        private bool showShipMethodsTab = false;

        // ======================================================================
        // public interface
        // ======================================================================

        public abstract void Start();

        /// <summary>
        /// Parameterless entry point for subclasses, separate from the virtual overload below that
        /// takes an operation.
        /// </summary>
        public abstract void ShowShipMethodPage();

        // ======================================================================
        // constructors
        // ======================================================================

        protected WizardController(IWin32Window owner, WizardMode mode, bool isBatch)
        {
            // The frame is created first and receives this controller.
            this.Frame = new WizardFrame(this);

            this.owner = owner;
            this.Mode = mode;
            this.IsBatch = isBatch;

            // Maps Mode to the profileOperation that HandleWizardException passes on; any mode
            // other than New or Edit throws, so no controller exists with an unmapped mode.
            switch (this.Mode)
            {
                case WizardMode.New:
                    this.profileOperation = ManageProfiles.ProfileOperation.New;
                    break;

                case WizardMode.Edit:
                    this.profileOperation = ManageProfiles.ProfileOperation.Edit;
                    break;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds a new pane for the id, bound to TargetProfile and the operation; it returns null
        /// for marker ids and for unlisted ids, and CreatePane turns that null into an exception.
        /// </summary>
        private WizardPane GetPane(WizardPaneId paneId, WizardOperation operation)
        {
            switch (paneId)
            {

                case WizardPaneId.ReturnAddressHiddenPostage:
                    return ProfileOptions.Create(paneId, this.TargetProfile, operation, this.showShipMethodsTab);
                case WizardPaneId.Done:
                    return new DbApi.UI.WizardPanes.Done(paneId, this.TargetProfile, operation);

                case WizardPaneId.EditProfileName:
                    return new EditProfileName(paneId, this.TargetProfile, operation);

                case WizardPaneId.EditStore:
                    return new EditStore(paneId, this.TargetProfile, operation);

                case WizardPaneId.RenameProfile:
                    return new RenameProfilePane(paneId, this.TargetProfile, operation);

                case WizardPaneId.RenameStore:
                    return new RenameStorePane(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcAdvanced:
                    // A failure to open the ODBC Control Panel is only logged, and the wizard goes
                    // on to the select-existing pane anyway.
                    if (!OdbcApi.OdbcControlPanel(this.Frame.Handle))
                    {
                        SmuiApi.LogMessage("Could not display the ODBC Control Panel");
                    }
                    // The target of the Advanced button is to select an existing store after
                    // launching the control panel (so a new DSN can be made).
                    return new SelectExistingOdbcPane(WizardPaneId.OdbcSelectExisting, 
                        this.TargetProfile,
                        operation);

                case WizardPaneId.OdbcConfirmConnection:
                    return new ConfirmOdbcConnection(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcCreateNewProfile:
                    return new NewOdbcPane(paneId, this.TargetProfile, operation, this);
                case WizardPaneId.OdbcEditProfile:
                    return new EditOdbcProfile(paneId, this.TargetProfile, operation);
                case WizardPaneId.OdbcEditStore:
                    return new EditOdbcStore(paneId, this.TargetProfile, operation);
                case WizardPaneId.OdbcLocateDataSource:
                    return new LocateOdbcDataSource(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcLocateDataSourceSS:
                    return new LocateDataSourceSS(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcMapFieldsSS:
                    return new MapFieldsSS(paneId, this.TargetProfile, operation);

                // Both ids use MapFields; the pane gets the id it was asked for, so it can tell
                // them apart.
                case WizardPaneId.OdbcMapFields:
                case WizardPaneId.OdbcMapFieldsBatch:
                    return new MapFields(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcPostbackData:
                    return new PostbackDataPane(paneId, this.TargetProfile, operation);
                case WizardPaneId.OdbcPostbackDataSS:
                    return new PostbackFormPaneSS(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcPostBackDataSource:
                case WizardPaneId.OdbcPostBackDataSourceSS:
                    return new PostBackDataSource(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcSelectExisting:
                    return new SelectExistingOdbcPane(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcSelectExistingSS:
                    return new SelectExistingOdbcPaneSS(paneId, this.TargetProfile, operation);

                case WizardPaneId.OdbcSetDataSource:
                    return new SetOdbcDataSource(paneId, this.TargetProfile, operation);
                case WizardPaneId.XmlEditProfile:
                    return new EditXmlProfile(paneId, this.TargetProfile, operation);
                case WizardPaneId.XmlSelectFile:
                    return new SelectXmlFile(paneId, this.TargetProfile, operation);

                case WizardPaneId.WebStoreSelectType:
                    return new SelectWebStoreType(paneId, this.TargetProfile, operation);
                // LoadDialog handles SSNoPostback before asking for a pane, so this null only
                // shows up if CreatePane is called directly, where it throws.
                case WizardPaneId.SSNoPostback:  // NO PANE - just a marker
                    return null;
                case WizardPaneId.NOFORM:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Callers can use the result without a null check, because a missing pane throws
        /// InvalidOperationException; each pane also gets the wizard's Mode.
        /// </summary>
        protected virtual WizardPane CreatePane(WizardPaneId paneId, WizardOperation operation)
        {
            WizardPane pane = GetPane(paneId, operation);
            if (pane == null) throw new InvalidOperationException("No WizardPane for ID " + paneId);
            pane.Mode = this.Mode;
            return pane;
        }

        #region Navigation Methods
        /// <summary>
        /// Panes already in the trail are shown again, not rebuilt, so data entered on them stays
        /// in place.
        /// </summary>
        public override void GoBack()
        {
            this.Crumbs.GoBack();
            this.Frame.LayoutDialog(this.Crumbs.Current);
        }

        /// <summary>
        /// Does nothing when no pane is current.
        /// </summary>
        public override void GoHelp()
        {
            WizardPane pane = this.CurrentPane;
            if(pane != null)
            {
                pane.GoHelp();
            }
        }

        /// <summary>
        /// An invalid current pane blocks the move, so the user stays on it.
        /// </summary>
        public override void GoNext()
        {
            if (this.CurrentPane.IsValid())
            {
                Crumbs.GoNext();

                // No stored crumb lies ahead, so the last pane names the next form and operation,
                // and that pane is built and added.
                if (Crumbs.AtEnd)
                {
                    WizardOperation operation;
                    WizardPaneId nextFormID = Crumbs.Last.Pane.GetNextForm(out operation);
                    if(operation != WizardOperation.OdbcNewStore_NoPostback)
                        LoadDialog(nextFormID, operation);
                    else
                    {
                        // Undoes the GoNext above, so the last real pane is current when GoDone
                        // runs.
                        Crumbs.GoBack();
                        this.GoDone();
                    }

                    return;
                }

                WizardOperation beforeNextOperation;
                // A crumb is stored ahead, so the pane just left says what should follow, and the
                // stored crumb is kept only if it matches.
                WizardPaneId beforeNextFormID = Crumbs.Previous.Pane.GetNextForm(out beforeNextOperation);
                // Example: the user goes Back from pane B to pane A, changes nothing and presses
                // Next; A still names B with the same operation, so B is shown again.
                if (this.CurrentPane.FormId == beforeNextFormID && this.CurrentPane.Operation == beforeNextOperation)
                {
                    // The next form is the current one, we probably just went back then
                    // forward again, so just re-layout the form, don't reload it
                    this.Frame.LayoutDialog(this.Crumbs.Current);

                    // In New mode the pane reloads its control data; in Edit mode the controls
                    // keep their values.
                    if (Mode == WizardMode.New)
                    {
                        this.CurrentPane.PopulateControlData();
                    }
                }
                else
                {
                    // get the next form id to see if we return null
                    if(beforeNextOperation != WizardOperation.OdbcNewStore_NoPostback)
                    {
                        // The stored crumb no longer matches, so the trail is pruned before the
                        // new pane is loaded and added.
                        this.Crumbs.PruneList();
                        this.LoadDialog(beforeNextFormID, beforeNextOperation);
                    }
                    else
                    {
                        this.Crumbs.GoBack();
                        this.GoDone();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the pane, gets its buttons for the operation, adds the crumb, then lays it out;
        /// the SSNoPostback id finishes the wizard instead of showing anything.
        /// </summary>
        protected virtual void LoadDialog(WizardPaneId paneId, WizardOperation operation)
        {
            if (paneId != WizardPaneId.SSNoPostback)
            {
                Crumb crumb = new Crumb();
                crumb.Pane = this.CreatePane(paneId, operation);
                crumb.Buttons = crumb.Pane.GetNavButtons(operation);
                this.Crumbs.Add(crumb);
                this.Frame.LayoutDialog(crumb);
            }
            else
                this.GoDone();
        }

        /// <summary>
        /// The first pane must be loaded before ShowDialog, which blocks until the frame closes;
        /// exceptions from loading or from inside the modal loop go to HandleWizardException.
        /// </summary>
        public virtual void Start(WizardPaneId paneId, WizardOperation operation)
        {
            try
            {
                this.LoadDialog(paneId, operation);
                this.Frame.ShowDialog(this.owner);
            }
            catch (Exception ex)
            {
                HandleWizardException(ex);
            }
        }

        /// <summary>
        /// Same as Start, but opens on the ProfileOptions pane with the shipping tab; the flag
        /// stays true for any later ReturnAddressHiddenPostage pane.
        /// </summary>
        public virtual void ShowShipMethodPage(WizardOperation operation)
        {
            try
            {
                // The "Ship Method rules" tab of the ProfileOptions pane is shown
                // when ShowShipMethodsTab is true.
                this.showShipMethodsTab = true;
                this.LoadDialog(WizardPaneId.ReturnAddressHiddenPostage, operation);
                this.Frame.ShowDialog(this.owner);
            }
            catch (Exception ex)
            {
                HandleWizardException(ex);
            }
        }

        /// <summary>
        /// Keeps only the first crumb, makes it current and shows it again.
        /// </summary>
        protected void RestartAtFirstPane()
        {
            this.Crumbs.PruneList(1);
            this.Crumbs.GoFirst();
            this.Frame.LayoutDialog(this.Crumbs.Current);
        }

        /// <summary>
        /// Each crumb's pane writes its data into the given profile; the caller, such as GoDone,
        /// then saves the profile.
        /// </summary>
        protected void SaveCrumbsToProfile(Profile profile)
        {
            foreach (Crumb crumb in this.Crumbs.Items)
            {
                crumb.Pane.SaveToProfile(profile);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Login-required and user-changed exceptions get their own handlers, and all others go to
        /// the generic handler, each given profileOperation; then the frame closes in the native
        /// context, and otherwise the trail steps back one crumb.
        /// </summary>
        internal void HandleWizardException(Exception ex)
        {
            if (ex is LoginRequiredException) ManageProfiles.LoginRequired(this.profileOperation);
            else if (ex is UserChangedException) ManageProfiles.UserChanged(this.profileOperation);
            else ManageProfiles.ExceptionHandler(this.profileOperation, ex);
            if (DbApiBatch.isNativeContext) Frame.Close();
            else Crumbs.GoBack();
        }
        #endregion
    }
}
