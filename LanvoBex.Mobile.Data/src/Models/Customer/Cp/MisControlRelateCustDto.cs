/*
 * Defines a member-less type that carries no data of its own.
 */
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class MisControlRelateCustDto
    {
        
    }
}
