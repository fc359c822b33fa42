namespace DbApi.WizardUI
{
    /// <summary>
    /// Checks a ship method name; on false, message says why (ShipMethodData.IsNameValid).
    /// </summary>
    internal delegate bool IsNameValidDelegate(string name, ref string message);
}
