/*
 * Entity Framework ObjectContext for the brazilFootballGame model. It exposes one lazily created
 * ObjectSet per entity set and one AddTo method per set. Every constructor names the same default
 * container and turns lazy loading on. As a result, navigation properties such as game.user and
 * gameType.games load on first access while the context is still open. Sets and AddTo methods find
 * their entity sets by string names, which must match the set names in the model.
 */
namespace BrazilFootballGameDomainModel.Models
{
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    using BrazilFootballGameDomainModel.Models;

    public class brazilFootballGameEntities : ObjectContext
    {
        /// <summary>
        /// The name= form looks up the connection string entry brazilFootballGameEntities in
        /// application configuration. The second argument is the default container, used to resolve
        /// unqualified set names such as "games".
        /// </summary>
        public brazilFootballGameEntities()
            : base("name=brazilFootballGameEntities", "brazilFootballGameEntities")
        {
            // With lazy loading on, reading a navigation property that has not been loaded yet
            // queries the database. That only works while this context has not been disposed.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Accepts a full entity connection string, or a name= reference, in place of the fixed
        /// configuration entry.
        /// </summary>
        public brazilFootballGameEntities(string connectionString)
            : base(connectionString, "brazilFootballGameEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Runs on an existing EntityConnection instead of building one from a connection string.
        /// </summary>
        public brazilFootballGameEntities(EntityConnection connection)
            : base(connection, "brazilFootballGameEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Created on the first read and cached in _games, so later reads on the same context
        /// return the same ObjectSet. Every set property below follows this pattern.
        /// </summary>
        public ObjectSet<game> games
        {
            get
            {
                if ((_games == null))
                {
                    // The string must equal the entity set name in the model; a mismatch fails
                    // only at runtime.
                    _games = base.CreateObjectSet<game>("games");
                }
                return _games;
            }
        }
        private ObjectSet<game> _games;

        public ObjectSet<gameType> gameTypes
        {
            get
            {
                if ((_gameTypes == null))
                {
                    _gameTypes = base.CreateObjectSet<gameType>("gameTypes");
                }
                return _gameTypes;
            }
        }
        private ObjectSet<gameType> _gameTypes;

        public ObjectSet<prizeLimit> prizeLimits
        {
            get
            {
                if ((_prizeLimits == null))
                {
                    _prizeLimits = base.CreateObjectSet<prizeLimit>("prizeLimits");
                }
                return _prizeLimits;
            }
        }
        private ObjectSet<prizeLimit> _prizeLimits;

        public ObjectSet<prizeRedeem> prizeRedeems
        {
            get
            {
                if ((_prizeRedeems == null))
                {
                    _prizeRedeems = base.CreateObjectSet<prizeRedeem>("prizeRedeems");
                }
                return _prizeRedeems;
            }
        }
        private ObjectSet<prizeRedeem> _prizeRedeems;

        public ObjectSet<prize> prizes
        {
            get
            {
                if ((_prizes == null))
                {
                    _prizes = base.CreateObjectSet<prize>("prizes");
                }
                return _prizes;
            }
        }
        private ObjectSet<prize> _prizes;

        public ObjectSet<prizeType> prizeTypes
        {
            get
            {
                if ((_prizeTypes == null))
                {
                    _prizeTypes = base.CreateObjectSet<prizeType>("prizeTypes");
                }
                return _prizeTypes;
            }
        }
        private ObjectSet<prizeType> _prizeTypes;

        public ObjectSet<user> users
        {
            get
            {
                if ((_users == null))
                {
                    _users = base.CreateObjectSet<user>("users");
                }
                return _users;
            }
        }
        private ObjectSet<user> _users;

        /// <summary>
        /// AddObject puts the entity in the Added state; the row is inserted only when SaveChanges
        /// runs. The set name must match the one used by the games property, and the same holds for
        /// each AddTo method below.
        /// </summary>
        public void AddTogames(game game)
        {
            base.AddObject("games", game);
        }

        public void AddTogameTypes(gameType gameType)
        {
            base.AddObject("gameTypes", gameType);
        }

        public void AddToprizeLimits(prizeLimit prizeLimit)
        {
            base.AddObject("prizeLimits", prizeLimit);
        }

        public void AddToprizeRedeems(prizeRedeem prizeRedeem)
        {
            base.AddObject("prizeRedeems", prizeRedeem);
        }
    
        public void AddToprizes(prize prize)
        {
            base.AddObject("prizes", prize);
        }

        public void AddToprizeTypes(prizeType prizeType)
        {
            base.AddObject("prizeTypes", prizeType);
        }
    
        public void AddTousers(user user)
        {
            base.AddObject("users", user);
        }
    }
}
