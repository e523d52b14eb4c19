/*
 * Wraps an id with a nested ProductDto, which stays null when not supplied.
 */
using System;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductManualInfo
    {
        public Int64 Id { get; set; }
        public ProductDto ProductInfo { get; set; }
    }

}
