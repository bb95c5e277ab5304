// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate) as IKVM exposes it: the annotation interface; the project's ConditionalOnSingleCandidateAttribute implements it.
namespace org.springframework.boot.autoconfigure.condition
{
    public interface ConditionalOnSingleCandidate
    {
        global::java.lang.Class value();
        global::org.springframework.boot.autoconfigure.condition.SearchStrategy search();
        string type();
    }
}
