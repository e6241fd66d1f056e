/*
 * Declares authorized endpoints for creating, reading, updating, deleting and listing products,
 * each taking a cancellation token. Delete needs both the id and the concurrency stamp in the
 * path.
 */
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Products;
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Controllers.TemplateExam;

namespace Welsatro.Shared.Controllers.Products;

[AuthorizedApi]
[Route("api/[controller]/[action]/")]
public interface IProductController : IAppController
{
    [HttpGet("{id}")]
    Task<ProductDto> Get(Guid id, CancellationToken cancellationToken);

    [HttpPost]
    Task<ProductDto> Create(ProductDto dto, CancellationToken cancellationToken);

    [HttpPut]
    Task<ProductDto> Update(ProductDto dto, CancellationToken cancellationToken);

    /// <summary>
    /// The concurrency stamp travels as a path-segment string, so callers must render it as text
    /// first.
    /// </summary>
    [HttpDelete("{id}/{concurrencyStamp}")]
    Task Delete(Guid id, string concurrencyStamp, CancellationToken cancellationToken);

    /// <summary>
    /// This overload and GetProducts have default bodies that return null when an implementer does
    /// not override them.
    /// </summary>
    [HttpGet]
    Task<List<ProductDto>> Get(CancellationToken cancellationToken) => default!;

    [HttpGet]
    Task<PagedResult<ProductDto>> GetProducts(CancellationToken cancellationToken) => default!;
}
