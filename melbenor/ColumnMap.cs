/// <summary>
/// Sloupce polí ve zdroji dat (sekce FieldMap ini souboru); 0 = pole ve zdroji není.
/// </summary>
internal sealed class ColumnMap
{
    private readonly DataStore _ini;

    /// <summary>
    /// Keeps the shared store, so each call reads the current in-memory value rather than a copy
    /// taken here.
    /// </summary>
    public ColumnMap(DataStore ini)
    {
        _ini = ini;
    }

    private int Column(string field)
    {
        // A missing key or a non-integer value gives 0, the same as an absent field. Negative
        // numbers are passed through unchanged.
        return _ini.ReadString("FieldMap", field, 0);
    }

    public int OrderNoColumn() { return Column("OrderNo"); }

    public int ApprovedColumn() { return Column("Approved"); }

    public int PriceColumn() { return Column("Price"); }

    public int PriceColumnLegacy() { return Column("PriceLegacy"); }

    public int UserIdColumn() { return Column("UserId"); }

    public int ExpenseDateColumn() { return Column("ExpenseDate"); }

    public int ExpenseDateColumnLegacy() { return Column("ExpenseDateLegacy"); }

    public int ExpenseCurrencyColumn() { return Column("ExpenseCurrency"); }

    public int ExpenseCurrencyColumnLegacy() { return Column("ExpenseCurrencyLegacy"); }

    public int ExpenseDescriptionColumn() { return Column("ExpenseDescription"); }

    public int ExpenseDescriptionColumnLegacy() { return Column("ExpenseDescriptionLegacy"); }

    public int StandardItemColumn() { return Column("StandardItem"); }

    public int StandardItemColumnLegacy() { return Column("StandardItemLegacy"); }

    public int ExpenseBillableColumn() { return Column("ExpenseBillable"); }

    public int CustomerBillableColumn() { return Column("CustomerBillable"); }

    public int ExpenseTypeColumn() { return Column("ExpenseType"); }

    public int UnitCostColumn() { return Column("UnitCost"); }

    public int CurrencyColumn() { return Column("Currency"); }

    public int InvoiceNoColumn() { return Column("InvoiceNo"); }

    public int ItemSequenceColumn() { return Column("ItemSequence"); }

    public int ProjectIdColumn() { return Column("ProjectId"); }

    public int CustomerIdColumn() { return Column("CustomerId"); }

    public int UnitColumn() { return Column("Unit"); }

    public int QuantityColumn() { return Column("Quantity"); }

    public int VendorIdColumn() { return Column("VendorId"); }
}
