/*
 * Describes a factory that takes the transport handler and returns the handler to use in its
 * place.
 */
namespace Welsatro.Client.Core.Services.HttpMessageHandlers;

public delegate HttpMessageHandler HttpMessageHandlersChainFactory(HttpMessageHandler transportHandler);
