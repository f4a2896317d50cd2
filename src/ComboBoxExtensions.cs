using System;
using System.Windows.Forms;

public static class ComboBoxExtensions
{
    /// <summary>
    /// Sets any given <see cref="ComboBox"/> a DataSource that is defined by the passed <typeparamref name="T"/> and a selected item *[selectedItem]*.
    /// </summary>
    /// <typeparam name="T">Generic Parameter Type</typeparam>
    /// <param name="comboBox">The <see cref="ComboBox"/> object</param>
    /// <param name="selectedItem">The selected <typeparamref name="T"/> of the <see cref="ComboBox"/> object</param>
    public static void BindEnum<T>(this ComboBox comboBox, T selectedItem) where T : Enum
    {
        // DataSource is assigned first, because SelectedItem can only pick a value that is already
        // in the list.
        comboBox.DataSource = Enum.GetValues(typeof(T));
        // Enum.GetValues yields boxed T values, so the boxed selectedItem matches its item by
        // value.
        comboBox.SelectedItem = selectedItem;
    }
}
