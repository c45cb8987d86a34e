/*
 * Pins down the VB variant rules that Valor follows: conversions between numbers, text, booleans,
 * nulls and dates, and equality and ordering across mixed kinds. It also covers arithmetic that
 * reads True as -1, Like patterns, and SQL parameters built from a Valor.
 */
using System.Data;
using DraviVex;
using Microsoft.Data.SqlClient;
using TorvoDex;
using Xunit;

namespace Tests;

public class ValorTests {
    [Fact]
    public void ConvertsWhatFieldsHoldTheVbWay() {
        // A double comes back from ToObject as a decimal.
        Assert.IsType<decimal>(new Valor(1.5).ToObject());
        Assert.Equal(7, (int)(Valor)"7");
        Assert.Equal(12.5m, (decimal)(Valor)12.5m);
        Assert.Equal(-1, (int)(Valor)true);
        Assert.False((bool)(Valor)0);
        Assert.True((bool)(Valor)3);
        Assert.Equal(0, (int)new Valor(DBNull.Value));
        // DBNull reads as 0, and day 0 is 30 Dec 1899. So 2.5 is two days later at noon, and 1 Jan
        // 1900 reads as 2.
        Assert.Equal(new DateTime(1899, 12, 30), (DateTime)new Valor(DBNull.Value));
        Assert.Equal(new DateTime(1900, 1, 1, 12, 0, 0), (DateTime)(Valor)2.5);
        Assert.Equal(2m, (decimal)(Valor)new DateTime(1900, 1, 1));
        Assert.Equal("42", ((Valor)42).ToSqlString());
    }

    [Fact]
    public void ComparesNumbersByValueTextWithoutCaseAndBlanksApart() {
        Assert.True((Valor)10 == (Valor)10.0m);
        Assert.True((Valor)"10" == (Valor)10);
        // Two text Valors compare with case, while a Valor against a plain string ignores it. In
        // the same way DBNull differs from Valor 0 but equals the int 0.
        Assert.False((Valor)"Abc" == (Valor)"abc");
        Assert.True((Valor)"Abc" == "abc");
        Assert.False(new Valor(DBNull.Value) == (Valor)0);
        Assert.True(new Valor(DBNull.Value) == 0);
        Assert.True((Valor)new DateTime(1899, 12, 31) == 1);

        // Empty and DBNull are neither equal nor unequal: both operators return false.
        Valor empty = ValorEmpty.Value, nulo = new Valor(DBNull.Value);
        Assert.False(empty == nulo);
        Assert.False(empty != nulo);

        Assert.True((Valor)3 > (Valor)2);
        // Text orders below a number.
        Assert.True((Valor)"abc" < (Valor)1);
    }

    [Fact]
    public void ArithmeticCountsTrueAsMinusOne() {
        // Sums come back as decimal, but the product of two ints stays an int.
        Assert.Equal(5m, ((Valor)2 + (Valor)3).ToObject());
        // 5 + True is 5 + (-1) = 4, and True - 3 is -1 - 3 = -4.
        Assert.Equal(4m, ((Valor)5 + true).ToObject());
        Assert.Equal(-4m, (true - (Valor)3).ToObject());
        Assert.Equal(12, ((Valor)3 * (Valor)4).ToObject());
        Assert.Equal(3.0m, ((Valor)1.5m * (Valor)2).ToObject());
        // Adding dates adds their day numbers; 1 Jan 1900 is day 2, so the sum lands two days on.
        Assert.Equal(new DateTime(2024, 1, 3), ((Valor)new DateTime(2024, 1, 1) + new DateTime(1900, 1, 1)).ToObject());
    }

    [Fact]
    public void BoolArithmeticTakesDecimalsAndNumericText() {
        Assert.Equal(4m, ((Valor)5m + true).ToObject());
        Assert.Equal(6m, ((Valor)"7" + true).ToObject());
        Assert.Equal(8m, ((Valor)"7" - true).ToObject());
    }

    [Fact]
    public void IsLikeFollowsTheVbLikeOperator() {
        // Like is case-sensitive: # is one digit, ? any one character, and [!AB] any character but
        // A or B.
        Assert.True(((Valor)"DEFAULT.Campo").IsLike("DEFAULT.*"));
        Assert.False(((Valor)"default.Campo").IsLike("DEFAULT.*"));
        Assert.True(((Valor)"A7x").IsLike("[A-C]#?"));
        Assert.False(((Valor)"B1").IsLike("[!AB]#"));
    }

    [Fact]
    public void SqlParametersTakeTheStoredValue() {
        var parametros = new SqlCommand().Parameters;
        parametros.AddFromValor("@texto", "abc");
        parametros.AddFromValor("@vacio", ValorEmpty.Value);
        parametros.AddFromValor("@numero", 3);

        // Text becomes VarChar of size 8000, Empty is sent as DBNull, and a number keeps its
        // value.
        Assert.Equal((SqlDbType.VarChar, 8000), (parametros[0].SqlDbType, parametros[0].Size));
        Assert.Equal((SqlDbType.VarChar, (object)DBNull.Value), (parametros[1].SqlDbType, parametros[1].Value));
        Assert.Equal(3, parametros[2].Value);
    }
}
