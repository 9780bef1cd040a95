/*
 * Checks that the entity model metadata loads and that a query on users translates to SQL naming
 * the dbo users table.
 */
using System.Data.Entity.Core.Objects;
using System.Linq;
using BrazilFootballGameDomainModel.Models;
using Xunit;

namespace BrazilFootballGameDomainModel.Tests
{
    public class ModelTests
    {
        [Fact]
        public void EntityModelMetadataLoadsAndGeneratesSql()
        {
            using (var ctx = new brazilFootballGameEntities())
            {
                var query = (ObjectQuery<user>)ctx.users.Where(i => i.userId == 1);
                Assert.Contains("[dbo].[users]", query.ToTraceString());
            }
        }
    }
}
