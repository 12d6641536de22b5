/*
 * Gives one shared access point to the lookup factories. The single instance is created when the
 * type initializes. Each factory is built the first time its property is read. It is then stored
 * in a field and returned on later reads. VinCode uses this shared instance for all its lookups.
 */
using Telrotia.ObvaTix.VinCodeDecoder.Helpers;
namespace Telrotia.ObvaTix.VinCodeDecoder.Types
{
  public sealed class TypesFactory
  {

    /// <summary>
    /// Created eagerly by the static initializer. The private constructor means Instance is the
    /// only way to get a TypesFactory.
    /// </summary>
    private static readonly TypesFactory instance = new TypesFactory();
    private CountryOfOriginFactory countryOfOriginFactory;
    private TypeCodeFactory typeCodeFactory;
    private AssemblyPartFactory assemblyPartFactory;
    private WorldManufactureIndexFactory worldManufactureIndexFactory;

    private TypesFactory()
    {}


    public CountryOfOriginFactory CountryOfOriginFactory
    {
      get
      {
        // Lazy creation: the country table is built only when the first caller reads this
        // property. The same pattern applies to the other three factory properties.
        if(countryOfOriginFactory == null)
        {
          countryOfOriginFactory = new CountryOfOriginFactory();
        }

        return countryOfOriginFactory;
      }
    }

    public TypeCodeFactory TypeCodeFactory
    {
      get
      {
        if (typeCodeFactory == null)
        {
          typeCodeFactory = new TypeCodeFactory();
        }

        return typeCodeFactory;
      }
    }

    public AssemblyPartFactory AssemblyPartFactory
    {
      get
      {
        if (assemblyPartFactory == null)
        {
          assemblyPartFactory = new AssemblyPartFactory();
        }

        return assemblyPartFactory;
      }
    }

    public WorldManufactureIndexFactory WorldManufactureIndexFactory
    {
      get
      {
        if (worldManufactureIndexFactory == null)
        {
          worldManufactureIndexFactory = new WorldManufactureIndexFactory();
        }

        return worldManufactureIndexFactory;
      }
    }

    public static TypesFactory Instance
    {
      get
      {
        return TypesFactory.instance;
      }
    }
  }
}
