// Stand-in for AutoMapper 3.x: the base class of the parts' mapping profiles; Configure creates
// the profile's maps when the profile is added to a configuration.

namespace AutoMapper
{
    /// <summary>
    /// A named group of maps, created in <see cref="Configure"/>.
    /// </summary>
    public abstract class Profile
    {
        private ConfigurationStore configuration;

        /// <summary>
        /// The profile's name; the maps it creates carry it.
        /// </summary>
        public virtual string ProfileName
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Creates the profile's maps with <see cref="CreateMap{TSource,TDestination}"/>.
        /// </summary>
        protected virtual void Configure()
        {
        }

        /// <summary>
        /// Creates (or returns) the map from <typeparamref name="TSource"/> to
        /// <typeparamref name="TDestination"/> in the configuration the profile is added to.
        /// </summary>
        protected MappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            TypeMap typeMap = configuration.CreateTypeMap(typeof(TSource), typeof(TDestination), ProfileName);
            return new MappingExpression<TSource, TDestination>(typeMap, configuration);
        }

        /// <summary>
        /// Adds the profile's maps to <paramref name="store"/>.
        /// </summary>
        internal void Initialize(ConfigurationStore store)
        {
            configuration = store;
            Configure();
        }
    }
}
