namespace Talbera.Web.Enumerators
{
    /// <summary>
    /// Stored as its int value (ApartmentMap), so the numbers must not change.
    /// </summary>
    public enum ApartmentStatus
    {
        Free = 0,
        Reserved = 1,
        Sold = 2
    }
}
