#nullable enable
using System.Linq;
using System.Runtime.CompilerServices;
namespace Welsatro.Shared
{
    using global::System.CodeDom.Compiler;

    /// <summary>
    /// Defines shared Mapperly mapping methods.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// Patches an instance of type <see cref="global::Welsatro.Shared.Dtos.Products.ProductDto"/> object with an instance of type <see cref="global::Welsatro.Shared.Dtos.Products.ProductDto"/>.
        /// In other word, copies the properties of the second instance into the first instance.
        /// </summary>
        /// <param name="source">The instance of type <see cref="global::Welsatro.Shared.Dtos.Products.ProductDto"/> containing the data that needs to be copied into the second instance</param>
        /// <param name="destination">The instance of type <see cref="global::Welsatro.Shared.Dtos.Products.ProductDto"/> whose properties need to be modified and patched from the data of the first instance</param>
        [GeneratedCode("Riok.Mapperly", "4.1.1.0")]
        public static void Patch(this global::Welsatro.Shared.Dtos.Products.ProductDto source, global::Welsatro.Shared.Dtos.Products.ProductDto destination)
        {
            destination.Id = source.Id;
            destination.ShortId = source.ShortId;
            destination.Name = source.Name;
            destination.Price = source.Price;
            destination.Description = source.Description;
            destination.CategoryId = source.CategoryId;
            destination.CategoryName = source.CategoryName;
            destination.ConcurrencyStamp = (byte[])source.ConcurrencyStamp.Clone();
            destination.ImageFileName = source.ImageFileName;
        }

        /// <summary>
        /// Patches an instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.UserDto"/> object with an instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.UserDto"/>.
        /// In other word, copies the properties of the second instance into the first instance.
        /// </summary>
        /// <param name="source">The instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.UserDto"/> containing the data that needs to be copied into the second instance</param>
        /// <param name="destination">The instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.UserDto"/> whose properties need to be modified and patched from the data of the first instance</param>
        [GeneratedCode("Riok.Mapperly", "4.1.1.0")]
        public static void Patch(this global::Welsatro.Shared.Dtos.Identity.UserDto source, global::Welsatro.Shared.Dtos.Identity.UserDto destination)
        {
            destination.UserName = source.UserName;
            destination.Email = source.Email;
            destination.PhoneNumber = source.PhoneNumber;
            destination.Password = source.Password;
            destination.FullName = source.FullName;
            destination.Gender = source.Gender;
            destination.BirthDate = source.BirthDate;
            destination.ProfileImageName = source.ProfileImageName;
            destination.ConcurrencyStamp = source.ConcurrencyStamp;
            destination.Id = source.Id;
        }

        /// <summary>
        /// Patches an instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.UserDto"/> with the data of an instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.EditUserDto"/>.
        /// </summary>
        /// <param name="source">The instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.EditUserDto"/>.</param>
        /// <param name="destination">The instance of type <see cref="global::Welsatro.Shared.Dtos.Identity.UserDto"/> to patch.</param>
        [GeneratedCode("Riok.Mapperly", "4.1.1.0")]
        public static void Patch(this global::Welsatro.Shared.Dtos.Identity.EditUserDto source, global::Welsatro.Shared.Dtos.Identity.UserDto destination)
        {
            destination.FullName = source.FullName;
            destination.Gender = source.Gender;
            destination.BirthDate = source.BirthDate;
        }

        [GeneratedCode("Riok.Mapperly", "4.1.1.0")]
        public static void Patch(this global::Welsatro.Shared.Dtos.Identity.UserDto source, global::Welsatro.Shared.Dtos.Identity.EditUserDto destination)
        {
            destination.FullName = source.FullName;
            if (source.Gender.HasValue)
                destination.Gender = source.Gender.Value;
            destination.BirthDate = source.BirthDate;
        }
    }
}
