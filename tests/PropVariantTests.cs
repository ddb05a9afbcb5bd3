/*
 * Checks that a second string replaces the first with its non-ASCII text intact, that a bool
 * switches the type to VT_BOOL and that Clear leaves VT_EMPTY.
 */
using System.Runtime.InteropServices;
using DriverPackaging;
using Xunit;

public class PropVariantTests
{
    [Fact]
    public void SetValueReplacesTheValueAndClearEmptiesIt()
    {
        var value = new PropVariant();
        value.SetValue("first");
        value.SetValue("ドライバー Größe");
        Assert.Equal(VarEnum.VT_LPWSTR, value.VarType);
        Assert.Equal("ドライバー Größe", value.GetString());

        value.SetValue(true);
        Assert.Equal(VarEnum.VT_BOOL, value.VarType);

        value.Clear();
        Assert.Equal(VarEnum.VT_EMPTY, value.VarType);
    }
}
