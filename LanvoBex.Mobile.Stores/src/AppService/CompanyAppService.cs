/*
 * Gives callers a way to look up a single company entity by its id through the company service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.AppService;

public class CompanyAppService : BaseAppService<CompanyService>
{
    public CompanyAppService(DbContextBase dbContext) : base(dbContext)
    {
    }
    /// <summary>
    /// Looks up a single company by its primary id.
    /// </summary>
    public Task<CompanyEntity> FindByIdAsync(long id)
    {
       // The lambda only adds the Id filter to the query; the service's GetEntityAsync runs it and
       // produces the entity.
       return Service.GetEntityAsync(q=>q.Where(x=>x.Id == id));
    }
}
