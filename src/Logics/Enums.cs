/*
 * Declares named choices for options, reference values, messages, connections, bearer types and
 * entity types. No member sets an explicit value, so each member's integer is its zero-based
 * position, and reordering members changes those numbers.
 */
namespace VELVOVEX.Desktop.Logics
{
    public enum OptionType
    {
        ServiceSTNo,FK,NTN, RegistrationTypes, BusinessTypes, ProvinceCodesSb,DefaultTaxRate

    }

    public enum ItemColumn
    {
        ProductName,
    }
    public enum ReferenceValue
    {
        ServiceSTNoKey, FKKey, NTNKey,
        Week, Month, Sem,
        Visionary,
        IsPublished, IsCompleted,
        AllLevels, LiveStreaming,
        Feedback, Reading,
        ProjectWork, Home,
        CashOnCourier, AddOns,
        InActive
    }
    public enum Message
    {
        Success, INVALID_DATA,
        DeleteSuccess, DeleteError, DeleteDupicateError, DeleteExistError
    }
    /// <summary>
    /// VELVOVEX is the key that every data class above passes to MainData.
    /// </summary>
    public enum ConnString
    {
        VELVOVEX,FBR,Beldario
    }
    public enum BearerType
    {
        BillingDepartment,BillingInfo
    }
    public enum EntityType
    {
        Customer,Supplier
    }
}
