/*
 * Provides a base ASP.NET Core controller with endpoints to view, search, create, edit, cancel,
 * return, update and delete entities; concrete controllers inherit it and fix the six type
 * parameters. Every action awaits one matching TService method and returns that result unchanged,
 * so validation and persistence happen in the service. Actions are virtual, so a subclass can
 * replace one endpoint and keep the rest.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velvidor.AspNetCore;
using Velvidor.AspNetCore.Controllers;

namespace Velvidor.AspNetCore.Controllers
{
    /// <summary>
    /// Each action is addressed by controller name, then method name; a subclass named
    /// OrdersController would serve Search at Orders/Search and Delete at Orders/Delete.
    /// </summary>
    [Route("[controller]/[action]")]
    public abstract class EntityController<TService, TSearch, TView, TCreate, TEdit, TKey> : VelvidorControllerBase
        where TService : IEntityService<TSearch, TView, TCreate, TEdit, TKey>
        where TSearch : ISearch, new()
        where TView : class, new()
    {

        /// <summary>
        /// The getter calls LazyGetRequiredService on every read, so all actions get the service
        /// from the provider passed to the base constructor instead of from a field here.
        /// </summary>
        public TService Service { get => ServiceProvider.LazyGetRequiredService<TService>(); }
        public EntityController(Velvidor.DependencyInjection.ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        [HttpGet]
        public virtual async Task<DataResult<TView>> View(TKey id)
        {

            return await Service.ViewAsync(id);


        }


        [HttpPost]
        public virtual async Task<SearchResult<TView>> Search(TSearch search)
        {

            return await Service.SearchAsync(search);
        }

        [HttpPost]
        public virtual async Task<DataResult<TKey>> Create(TCreate model)
        {

            return await Service.CreateAsync(model);


        }



        /// <summary>
        /// The whole sequence goes to the service in a single call, and the service's DataResults
        /// of keys comes back as is.
        /// </summary>
        [HttpPost]
        public virtual async Task<DataResults<TKey>> CreateAll(IEnumerable<TCreate> model)
        {

            return await Service.CreateAllAsync(model);
        }


        [HttpGet]
        public virtual async Task<DataResult<TEdit>> Edit(TKey id)
        {


            return await Service.EditAsync(id);

        }


        [HttpGet]
        public virtual async Task<TResult> Cancel(TKey id)
        {


            return await Service.CancelAsync(id);

        }

        [HttpGet]
        public virtual async Task<TResult> Return(TKey id)
        {


            return await Service.ReturnAsync(id);

        }


        [HttpPost]
        public virtual async Task<TResult> Update(TEdit model)
        {

            return await Service.UpdateAsync(model);

        }


        [HttpPost]
        public virtual async Task<TResults> UpdateAll(IEnumerable<TEdit> model)
        {
            return await Service.UpdateAllAsync(model);
        }


        [HttpDelete]
        public virtual async Task<TResult> Delete(TKey id)
        {

            return await Service.DeleteAsync(id);

        }




        [HttpPost]
        public virtual async Task<TResults> DeleteAll(IEnumerable<TKey> model)
        {

            return await Service.DeleteAllAsync(model);
        }






    }
}
