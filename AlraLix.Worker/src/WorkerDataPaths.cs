/*
 * Four resolved paths: data root, temp root, Docker config and registry auth file.
 */
namespace AlraLix.Worker.Services;

public sealed record WorkerDataPaths(string DataRoot, string TempRoot, string DockerConfigPath, string RegistryAuthFilePath);
