using DbApi.Profiles;

namespace DbApi.WizardUI
{
    /// <summary>
    /// Overrides the base ShipMethodForm to do the appropriate initialization when adding
    /// </summary>
    internal class AddShipMethodForm : ShipMethodForm {
        /// <summary>
        /// Adding starts from a new ShipMethod with true; EditShipMethodForm passes the existing
        /// one with false.
        /// </summary>
        internal AddShipMethodForm(Profile profile) : base(profile, new ShipMethod(), true) { }
    }

    /// <summary>
    /// Overrides the base ShipMethodForm to do the appropriate initialization when editing
    /// </summary>
    internal class EditShipMethodForm : ShipMethodForm {
        internal EditShipMethodForm(Profile profile, ShipMethod shipMethod) : base(profile, shipMethod, false) { }
    }
}
