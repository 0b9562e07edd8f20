/*
 * Six outcomes of checkpoint admission: one grant, a duplicate case, and four reasons for not
 * admitting.
 */
using AlraLix.Domain.Entities;
namespace AlraLix.Domain.Repositories;
public enum PipelineCheckpointAdmissionOutcome
{ Granted, Duplicate, SkippedInsufficientCapacity, WorkerSnapshotUnavailable, MountUnavailable, MutationBusy }
