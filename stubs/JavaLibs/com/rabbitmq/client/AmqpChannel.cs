// Stand-in for the RabbitMQ Java client's channel, over RabbitMQ.Client's IModel.
namespace com.rabbitmq.client
{
    internal sealed class AmqpChannel : global::java.lang.Object, Channel
    {
        private readonly global::RabbitMQ.Client.IModel model;

        internal AmqpChannel(global::RabbitMQ.Client.IModel model)
        {
            this.model = model;
        }

        private static System.Exception Map(System.Exception ex)
        {
            switch (ex)
            {
                case global::RabbitMQ.Client.Exceptions.AlreadyClosedException ace: return new AlreadyClosedException(ace.Message, ace);
                case global::RabbitMQ.Client.Exceptions.OperationInterruptedException oie: return new ShutdownSignalException(false, false, oie.Message, oie);
                default: return new global::java.io.IOException(ex.Message, ex);
            }
        }

        public object queueDeclare(string queue, bool durable, bool exclusive, bool autoDelete, global::java.util.Map arguments)
        {
            System.Collections.Generic.IDictionary<string, object> args = null;
            if (arguments != null)
            {
                args = new System.Collections.Generic.Dictionary<string, object>();
                var it = arguments.entrySet().iterator();
                while (it.hasNext())
                {
                    var e = (global::java.util.Map.Entry)it.next();
                    args[(string)e.getKey()] = e.getValue();
                }
            }
            try { return model.QueueDeclare(queue, durable, exclusive, autoDelete, args).QueueName; }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
        }

        public object queueDelete(string queue)
        {
            try { return global::java.lang.Integer.valueOf((int)model.QueueDelete(queue, false, false)); }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
        }

        public string basicConsume(string queue, bool autoAck, Consumer callback)
        {
            var consumer = new global::RabbitMQ.Client.Events.EventingBasicConsumer(model);
            consumer.Received += (s, e) =>
                callback.handleDelivery(e.ConsumerTag, new Envelope((long)e.DeliveryTag, e.Redelivered, e.Exchange, e.RoutingKey), e.Body.ToArray());
            consumer.Registered += (s, e) => callback.handleConsumeOk(e.ConsumerTags.Length > 0 ? e.ConsumerTags[0] : null);
            consumer.ConsumerCancelled += (s, e) => callback.handleCancel(e.ConsumerTags.Length > 0 ? e.ConsumerTags[0] : null);
            consumer.Shutdown += (s, e) => callback.handleShutdownSignal(null, ShutdownSignalException.From(e, false));
            try { return model.BasicConsume(queue, autoAck, "", false, false, null, consumer); }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
        }

        public GetResponse basicGet(string queue, bool autoAck)
        {
            global::RabbitMQ.Client.BasicGetResult r;
            try { r = model.BasicGet(queue, autoAck); }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
            if (r == null) return null;
            return new GetResponse(new Envelope((long)r.DeliveryTag, r.Redelivered, r.Exchange, r.RoutingKey), r.Body.ToArray(), (int)r.MessageCount);
        }

        public void basicAck(long deliveryTag, bool multiple)
        {
            try { model.BasicAck((ulong)deliveryTag, multiple); }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
        }

        public void basicNack(long deliveryTag, bool multiple, bool requeue)
        {
            try { model.BasicNack((ulong)deliveryTag, multiple, requeue); }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
        }

        public void close()
        {
            try { model.Close(); }
            catch (System.Exception ex) when (!(ex is global::java.lang.Exception)) { throw Map(ex); }
        }

        public void abort() => model.Abort();

        public bool isOpen() => model.IsOpen;
    }
}
