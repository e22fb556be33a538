/*
 * Base class for web controls that bind to an object which hands out a data controller. Assigning
 * DataSource checks the type, unregisters this control from the old source and, once the control
 * is initialized, resolves the new one: it caches the controller and registers this control as its
 * listener. The controller then calls back through the listener interface. Each callback is passed
 * to a protected virtual hook whose defaults forbid editing, report read-only, return true from
 * every Before and Validate hook, and mark the control for rebinding. Bound, RebindingNeeded and a
 * lock counter are protected state flags, and loading view state clears RebindingNeeded.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Design;
using System.Windows.Forms.Design;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxDataControls {
    abstract public class ASPxWebDataControl : ASPxWebControl, IDataControllerListener {
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Category("Data"),
        Description(""),
        ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden),
        Bindable(true)
        ]
        public object DataSource {
            get { return fDataSource; }
            // Goes through SetDataSourceObject, so assigning the instance already held does
            // nothing and an object of the wrong type throws.
            set { SetDataSourceObject(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),]
        protected virtual ASPxDataController DataController {
            get {
                // Null is returned both when nothing has been resolved and when the cached
                // controller reports itself not visible, so callers must expect null even after a
                // successful resolve.
                if(fDataController == null || !fDataController.IsVisible()) return null;
                return fDataController;
            }
        }

        /// <summary>
        /// Caches the result of ResolveDataSource; every DataSource change clears it so the next
        /// resolve queries the provider again.
        /// </summary>
        protected bool currentDataSourceValid = false;
        protected object fDataSource = null;
        protected ASPxDataController fDataController = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),]
        protected bool Bound {
            get { return bound; }
            set { bound = value; }
        }
        bool bound = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),]
        protected bool RebindingNeeded {
            get { return rebindingNeeded; }
            set { rebindingNeeded = value; }
        }
        /// <summary>
        /// Starts true so a new control asks for binding; LoadViewState sets it false and the
        /// controller's rebinding notification sets it true again.
        /// </summary>
        bool rebindingNeeded = true;
        public virtual bool IsValidDataSourceType(object value) {
            // Null is not accepted here; the setter lets null through by checking it before
            // calling this.
            return value is IGetDataController;
        }
        protected virtual void BeforeDataPropertyChanged() {
            // Runs before the field is overwritten, so the outgoing source stops notifying this
            // control.
            if(fDataSource != null) {
                (fDataSource as IGetDataController).RemoveListener(this);
            }
        }
        protected virtual void OnDataPropertyChanged() {
            Bound = false;
            currentDataSourceValid = false;
            // Before initialization the resolve is put off, and a later DataBindInternal call
            // performs it, because currentDataSourceValid stays false.
            if(Initialized) ResolveDataSource();
        }
        protected virtual void SetDataSourceObject(object value) {
            if(fDataSource != value) {
                // Example: assigning a string throws, while assigning null passes and later leaves
                // fDataController null.
                if(value != null && !IsValidDataSourceType(value)) Internal.Utils.ThrowInvalidDataSource("IGetDataController");
                // Order matters: unlink the old source, store the new one, then reset the flags
                // and resolve.
                BeforeDataPropertyChanged();
                fDataSource = value;
                OnDataPropertyChanged();
            }
        }
        protected void ResolveDataSource() {
            if(!currentDataSourceValid) {
                object dataSource = null;
                if(fDataSource != null) dataSource = fDataSource;
                IGetDataController dataControllerProvider = dataSource as IGetDataController;
                if(dataControllerProvider != null) {
                    // The controller is fetched first and the listener registered afterwards, so
                    // the cached controller belongs to the provider now linked.
                    fDataController = dataControllerProvider.GetDataController();
                    LinkToDataController(dataControllerProvider);
                } else fDataController = null;
                // Set even when no provider was found, so repeated calls do no work until
                // DataSource changes.
                currentDataSourceValid = true;
            }
        }
        protected virtual void DataBindInternal(bool rebind) {
            // The rebind argument is not used here; overrides receive it.
            ResolveDataSource();
        }
        protected virtual void LinkToDataController(IGetDataController dataControllerProvider) {
            dataControllerProvider.AddListener(this);
        }
        /// <summary>
        /// Nesting counter: each Lock must be paired with an Unlock. After two locks and one unlock
        /// the count is 1 and RebindingNeededLocked still returns true.
        /// </summary>
        int rebindingNeededLockCount = 0;
        protected void LockRebindingNeeded() {
            rebindingNeededLockCount ++;
        }
        protected void UnlockRebindingNeeded() {
            rebindingNeededLockCount --;
        }
        protected bool RebindingNeededLocked() {
            return rebindingNeededLockCount > 0;
        }

        #region IDataControllerListener
        /// <summary>
        /// Each interface member is implemented explicitly and only forwards to a protected virtual
        /// DataCtrlr_ hook, so derived classes override the hooks, not the interface.
        /// </summary>
        bool IDataControllerListener.CanEdit() {
            return DataCtrlr_CanEdit();
        }
        bool IDataControllerListener.GetReadOnly() {
            return DataCtrlr_GetReadOnly();
        }
        int IDataControllerListener.GetPageSize() {
            return DataCtrlr_GetPageSize();
        }
        void IDataControllerListener.DataSourceChanged() {
            DataCtrlr_DataSourceChanged();
        }
        void IDataControllerListener.DesignerDataSourceChanged() {
            DataCtrlr_DesignerDataSourceChanged();
        }
        void IDataControllerListener.DesignerDataSourceNameChanged() {
            DataCtrlr_DesignerDataSourceNameChanged();
        }
        void IDataControllerListener.ClientSideModeChanged() {
            DataCtrlr_ClientSideModeChanged();
        }
        void IDataControllerListener.ReadOnlyChanged() {
            DataCtrlr_ReadOnlyChanged();
        }
        void IDataControllerListener.FocusedChanged() {
            DataCtrlr_FocusedChanged();
        }
        void IDataControllerListener.DataModeChanged() {
            DataCtrlr_DataModeChanged();
        }
        void IDataControllerListener.RowDeleted() {
            DataCtrlr_RowDeleted();
        }
        bool IDataControllerListener.ValidateEditValues() {
            return DataCtrlr_ValidateEditValues();
        }
        void IDataControllerListener.StoreEditValues() {
            DataCtrlr_StoreEditValues();
        }
        void IDataControllerListener.RebindingNeeded() {
            DataCtrlr_RebindingNeeded();
        }
        bool IDataControllerListener.BeforeStartEdit(DataControllerRow row) {
            return DataCtrlr_BeforeStartEdit(row);
        }
        bool IDataControllerListener.BeforeNewRow(DataControllerRow beforeRow, bool append) {
            return DataCtrlr_BeforeNewRow(beforeRow, append);
        }
        bool IDataControllerListener.BeforeCancel() {
            return DataCtrlr_BeforeCancel();
        }
        bool IDataControllerListener.BeforeUpdate() {
            return DataCtrlr_BeforeUpdate();
        }
        bool IDataControllerListener.BeforeDeleteRow(DataControllerRow row) {
            return DataCtrlr_BeforeDeleteRow(row);
        }
        void IDataControllerListener.DoStartEdit() {
            DataCtrlr_DoStartEdit();
        }
        void IDataControllerListener.DoNewRow(bool append) {
            DataCtrlr_DoNewRow(append);
        }
        void IDataControllerListener.DoCancel() {
            DataCtrlr_DoCancel();
        }
        void IDataControllerListener.DoUpdate() {
            DataCtrlr_DoUpdate();
        }
        void IDataControllerListener.DoDeleteRow(DataControllerRow row) {
            DataCtrlr_DoDeleteRow(row);
        }
        void IDataControllerListener.RemoveRowInternal(DataControllerRow row) {
            DataCtrlr_RemoveRowInternal(row);
        }
        void IDataControllerListener.DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) {
            DataCtrlr_DoNewRowInternal(beforeRow, newRow, append);
        }
        #endregion
        #region DataControllerListener implementation

        /// <summary>
        /// Defaults describe a control that cannot edit, has page size 0 and is read-only.
        /// </summary>
        protected virtual bool DataCtrlr_CanEdit() { return false; }
        protected virtual int DataCtrlr_GetPageSize() { return 0; }
        protected virtual bool DataCtrlr_GetReadOnly() { return true; }
        protected virtual void DataCtrlr_DataSourceChanged() { }
        protected virtual void DataCtrlr_DesignerDataSourceChanged() {
            (this as IDataControllerListener).DataSourceChanged();
            PropertyChanged("DataSource");
        }
        protected virtual void DataCtrlr_DesignerDataSourceNameChanged() {
            IGetDataController dataControllerProvider = DataSource as IGetDataController;
            // Passes the provider's controller name to the designer; nothing happens when
            // DataSource is not a provider.
            if(dataControllerProvider != null) SetDesignerDataSource(dataControllerProvider.GetDataControllerName());
        }
        protected virtual void DataCtrlr_ClientSideModeChanged() { }
        protected virtual void DataCtrlr_ReadOnlyChanged() { }
        protected virtual void DataCtrlr_FocusedChanged() { }
        protected virtual void DataCtrlr_DataModeChanged() { }
        protected virtual void DataCtrlr_RowDeleted() { }
        protected virtual bool DataCtrlr_ValidateEditValues() { return true; }
        protected virtual void DataCtrlr_StoreEditValues() { }
        protected virtual void DataCtrlr_RebindingNeeded() {
            // Clears Bound and sets RebindingNeeded so the control counts as unbound until it is
            // bound again.
            Bound = false;
            RebindingNeeded = true;
        }
        /// <summary>
        /// Every Before hook defaults to true, so with no override each edit, insert, cancel,
        /// update and delete step goes ahead.
        /// </summary>
        protected virtual bool DataCtrlr_BeforeStartEdit(DataControllerRow row) { return true; }
        protected virtual bool DataCtrlr_BeforeNewRow(DataControllerRow beforeRow, bool append) { return true; }
        protected virtual bool DataCtrlr_BeforeCancel() { return true; }
        protected virtual bool DataCtrlr_BeforeUpdate() { return true; }
        protected virtual bool DataCtrlr_BeforeDeleteRow(DataControllerRow row) { return true; }
        protected virtual void DataCtrlr_DoStartEdit() { }
        protected virtual void DataCtrlr_DoNewRow(bool append) { }
        protected virtual void DataCtrlr_DoCancel() { }
        protected virtual void DataCtrlr_DoUpdate() { }
        protected virtual void DataCtrlr_DoDeleteRow(DataControllerRow row) { }
        protected virtual void DataCtrlr_RemoveRowInternal(DataControllerRow row) { }
        protected virtual void DataCtrlr_DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) { }
        #endregion
        protected void SetDesignerDataSource(string dataSource) {
            // Only a sited control, as at design time, has a designer host to reach.
            if(GetSite() != null) {
                IDesignerHost serv = ((IServiceProvider)GetSite()).GetService(typeof(IDesignerHost)) as IDesignerHost;
                IDesigner idesigner = serv.GetDesigner(this);
                // Only a designer that implements IDesignDataSourceOwner receives the name, and
                // the property change is raised only in that case.
                if(idesigner is IDesignDataSourceOwner) {
                    (idesigner as IDesignDataSourceOwner).SetDataSource(dataSource);
                    PropertyChanged("DataSource");
                }
            }
        }
        protected override void LoadViewState(object savedState) {
            base.LoadViewState(savedState);
            // Runs after the base restores view state, so a request restored from view state does
            // not ask for rebinding until the controller sends its rebinding notification.
            RebindingNeeded = false;
        }
    }
    #region ASPxLinkedWebDataControl
    /// <summary>
    /// Makes DataSource the default property shown for the control in the designer.
    /// </summary>
    [DefaultPropertyAttribute("DataSource")]
    abstract public class ASPxLinkedWebDataControl : ASPxWebDataControl {
    }
    #endregion
}
