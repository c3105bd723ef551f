using System;
using System.ComponentModel;
using System.Reflection;

/// <summary>Shared helper methods for displaying enum values.</summary>
internal sealed class EnumHelper {
    /// <summary>Add an enum class item to a combobox.</summary>
    /// <param name="cbox">A Combobox with extensions.</param>
    /// <param name="enumType">An Enum Type.</param>
    public static void FillComboBox(System.Windows.Forms.ComboBox cbox,
        Type enumType) {
        System.Array enumarray = System.Enum.GetValues(enumType);

        cbox.Items.Clear();

        // Items follow the order of Enum.GetValues, which sorts by underlying value.
        foreach (System.Enum enumValue in enumarray) {
            cbox.Items.Add(GetEnumDescription(enumValue));
        }
        // An empty enum leaves the box with no selection.
        if (cbox.Items.Count > 0) cbox.SelectedIndex = 0;
    }
    /// <summary>Gets the description value for a passed enum extension.</summary>
    /// <param name="enumValue">An Enum.</param>
    /// <returns>A Description of the value.</returns>
    public static string GetEnumDescription(System.Enum enumValue) {
        FieldInfo field;
        DescriptionAttribute[] attributes;

        field = enumValue.GetType().GetField(enumValue.ToString());
        attributes =
            (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

        // Falls back to the member name when no Description attribute is set.
        return attributes.Length > 0 ? attributes[0].Description : enumValue.ToString();
    }
}
