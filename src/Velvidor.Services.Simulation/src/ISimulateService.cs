using System.Collections.Generic;

namespace Velvidor.Services.Simulation
{
    public interface ISimulateService : ITenantService
    {
        /// <summary>
        /// List all Simulations on the Queue
        /// </summary>
        List<Simulate> List();

        /// <summary>
        /// Add a new Simulation to the Queue
        /// </summary>
        /// <param name="TUserId">The VelvidorUser Id</param>
        /// <param name="TUserName">THe User Name</param>
        TResult<int?> Add(int TUserId, string TUserName, int? TicketId);

        /// <summary>
        /// Removes a session from the queue.
        /// </summary>
        TResult Delete(int SearchId);

        /// <summary>
        /// Marks the session with this id as finished.
        /// </summary>
        TResult End(int SimulateId);
    }
}
