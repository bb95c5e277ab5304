// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.liquibase.LiquibaseDataSource) as IKVM exposes it: the annotation interface; the project's LiquibaseDataSourceAttribute implements it.
namespace org.springframework.boot.autoconfigure.liquibase
{
    public interface LiquibaseDataSource
    {
    }
}
