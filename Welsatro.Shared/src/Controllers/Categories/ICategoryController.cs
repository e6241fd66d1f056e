/*
 * Declares create, read, update and delete for categories keyed by Guid, plus paged and unpaged
 * category lists that carry default interface bodies.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Categories;

namespace Welsatro.Shared.Controllers.Categories;

[Route("api/[controller]/[action]/")]
[AuthorizedApi]
public interface ICategoryController : IAppController
{
	#region Pages

	[HttpGet("{id}")]
	Task<CategoryDto> Get(Guid id, CancellationToken cancellationToken);

	[HttpPost]
	Task<CategoryDto> Create(CategoryDto dto, CancellationToken cancellationToken);

	[HttpPut]
	Task<CategoryDto> Update(CategoryDto dto, CancellationToken cancellationToken);

	/// <summary>
	/// Delete needs both the Guid and a concurrency stamp string as path segments, as in
	/// .../Delete/{id}/{concurrencyStamp}; a request without the stamp segment does not match this
	/// route.
	/// </summary>
	[HttpDelete("{id}/{concurrencyStamp}")]
	Task Delete(Guid id, string concurrencyStamp, CancellationToken cancellationToken);
	#endregion
	/// <summary>
	/// Get Category List
	/// </summary>
	[HttpGet]
	public Task<PagedResult<CategoryDto>> GetCategories(CancellationToken cancellationToken)
	{
		return null;
	}

	/// <summary>
	/// Get Category List and convert to CategoryDto List
	/// </summary>
	[HttpGet]
	public Task<List<CategoryDto>> Get(CancellationToken cancellationToken)
	{
		return null;
	}
}
