namespace Com.Amap.Api.Maps.Model {
}
